using UnityEngine;

public class AIM_EdysAdjustmentsv2 : MonoBehaviour
{
    public EVP.VehicleController vehicleController;
    /// <summary>
    /// Separate lerp rates for the boosted and unboosted tunings.
    /// </summary>
    public float lerpMultiplierSpeedUp;
    public float lerpMultiplierNoSpeedUp;
    /// <summary>
    /// Header only groups fields in the inspector; it has no runtime effect.
    /// </summary>
    [Header("Speed Up")]
    public float tireFrictionSpeedUp;
    public float handlingBiasSpeedUp;
    public float frictionBalanceSpeedUp;
    [Header("No Speed Up")]
    public float tireFrictionNoSpeedUp;
    public float handlingBiasNoSpeedUp;
    public float frictionBalanceNoSpeedUp;

    private void Start() {}

    /// <summary>
    /// Eases the car's tire friction, handling bias and friction balance towards the speed-up
    /// values while accelerating (input 0.5 or more), else towards the no-speed-up ones.
    /// </summary>
    private void FixedUpdate()
    {
        bool speedUp = vehicleController.accelInput >= 0.5f;
        float t = (speedUp ? lerpMultiplierSpeedUp : lerpMultiplierNoSpeedUp) * Time.deltaTime;
        vehicleController.tireFriction = Mathf.Lerp(vehicleController.tireFriction, speedUp ? tireFrictionSpeedUp : tireFrictionNoSpeedUp, t);
        vehicleController.handlingBias = Mathf.Lerp(vehicleController.handlingBias, speedUp ? handlingBiasSpeedUp : handlingBiasNoSpeedUp, t);
        vehicleController.frictionBalance = Mathf.Lerp(vehicleController.frictionBalance, speedUp ? frictionBalanceSpeedUp : frictionBalanceNoSpeedUp, t);
    }
}
