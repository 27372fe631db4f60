using UnityEngine;
using EVP;

/// <summary>
/// Eases the car's tire friction towards the speed-up value while accelerating, else towards the
/// no-speed-up one.
/// </summary>
public class AIM_EdysAdjustmentsv2Suspensions : MonoBehaviour
{
    public VehicleController vehicleController;
    public float lerpMultiplierSpeedUp = 0;
    public float lerpMultiplierNoSpeedUp = 0;
    [Header("Tire friction")]
    public float tireFrictionSpeedUp = 0;
    [Header("Tire friction no speed up")]
    public float tireFrictionNoSpeedUp = 0;

    float steerInput;



    void Start()
    {

    }

    void FixedUpdate()
    {
        bool speedUp = vehicleController.accelInput >= 0.5f;
        float t = (speedUp ? lerpMultiplierSpeedUp : lerpMultiplierNoSpeedUp) * Time.deltaTime;
        vehicleController.tireFriction = Mathf.Lerp(vehicleController.tireFriction, speedUp ? tireFrictionSpeedUp : tireFrictionNoSpeedUp, t);
    }
}
