using UnityEngine;
using EVP;

/// <summary>
/// Holds suspension tuning fields only; Start and FixedUpdate are empty, so attaching it changes
/// nothing on the vehicle.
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
    }
}
