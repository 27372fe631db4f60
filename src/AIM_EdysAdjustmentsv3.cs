/*
 * Each physics step eases the vehicle's tire friction, handling bias and friction balance towards
 * one of two target sets. The accelerating set is used while accelInput is at least 0.5 and the
 * cruising set otherwise, each at its own rate. Targets and rates are read again every step, so
 * Inspector changes take effect at once.
 */
using UnityEngine;
using EVP;

public class AIM_EdysAdjustmentsv3 : MonoBehaviour
{
    public VehicleController vehicleController;

    public float info_maxSpeed;

    [Header("Smoothing")]
    public float lerpMultiplierSpeedUp = 0;

    // ACCELERATING SETTINGS
    // Tire friction to animate towards
    public float tireFrictionSpeedUp = 0;
    // Handling bias to animate towards
    public float handlingBiasSpeedUp = 0;
    // Friction balance to animate towards
    public float frictionBalanceSpeedUp = 0;

    /// <summary>
    /// At the default of 0 the cruising branch leaves all three values where they already are.
    /// </summary>
    [Header("Cruising")]
    public float lerpMultiplierNoSpeedUp = 0;

    // CRUISING SETTINGS
    public float tireFrictionNoSpeedUp = 0;
    public float handlingBiasNoSpeedUp = 0;
    public float frictionBalanceNoSpeedUp = 0;


    // internal stuff

    float _tireFrictionSpeedUp;

    float _handlingBiasSpeedUp;

    float _frictionBalanceNoSpeedUp;


    void Start()
    {

    }

    void FixedUpdate()
    {
        // Lerp's t is the rate times the step. For example, rate 5 and step 0.02 give 0.1, so a
        // friction of 1 heading for 2 becomes 1.1. A t of 1 or more jumps straight to the target.
        if (vehicleController.accelInput >= 0.5f)
        {
            vehicleController.tireFriction = Mathf.Lerp(vehicleController.tireFriction, tireFrictionSpeedUp, lerpMultiplierSpeedUp * Time.deltaTime);
            vehicleController.handlingBias = Mathf.Lerp(vehicleController.handlingBias, handlingBiasSpeedUp, lerpMultiplierSpeedUp * Time.deltaTime);
            vehicleController.frictionBalance = Mathf.Lerp(vehicleController.frictionBalance, frictionBalanceSpeedUp, lerpMultiplierSpeedUp * Time.deltaTime);

        }
        else
        {
            vehicleController.tireFriction = Mathf.Lerp(vehicleController.tireFriction, tireFrictionNoSpeedUp, lerpMultiplierNoSpeedUp * Time.deltaTime);
            vehicleController.handlingBias = Mathf.Lerp(vehicleController.handlingBias, handlingBiasNoSpeedUp, lerpMultiplierNoSpeedUp * Time.deltaTime);
            vehicleController.frictionBalance = Mathf.Lerp(vehicleController.frictionBalance, frictionBalanceNoSpeedUp, lerpMultiplierNoSpeedUp * Time.deltaTime);
        }

    }
}
