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

    private void FixedUpdate() {}
}
