using EVP;
using UnityEngine;

/// <summary>
/// Runtime handling tuner for an EVP VehicleController; each enabled section overwrites controller
/// values every physics step, so it must run on the same object whose values it captures in Start.
/// </summary>
public class AIM_EdysAdjustments : MonoBehaviour // attach this to vehicle instance
{
    // Reference to the VehicleController script on the vehicle
    public VehicleController vehicleController;

    [Header("Global Speed")]
    // Max speed used to normalize the vehicle's speed
    public float maxSpeed = 200f;

    [Header("Handling Bias")]
    // Enables control over handling bias while accelerating
    public bool handlingBiasEnable = false;
    // Factor by which acceleration input affects handling bias
    [Range(0, 3)]
    public float handlingBiasByAccelInput = 1.0f;
    // Tire friction balance while accelerating
    public float tireFrictionBalanceWhileAccel = 0.39f;

    [Header("Drifting")]
    // Time before drifting behavior is fully applied
    public float timeBeforeDrifting = 0.5f;
    // Tire friction balance before drifting starts
    public float tireFrictionBalanceBeforeDrfit = 0.195f;
    // Tire friction balance while drifting
    public float tireFrictionBalanceWhileDrift = 0.5f;
    // Handling bias before drifting
    public float handlingBiasBeforeDrift = 1.5f;
    // Final handling bias during drifting
    public float handlingBiasFinalDfrift = 0.5f;
    // Multiplier to control the transition between acceleration and drifting
    public float timeMultiplierFromAccelToDrift = 1.5f;

    [Header("Roll Control")]
    // Enables roll control behavior
    public bool rollEnable = false;
    // Minimum roll value to be applied during motion
    [Range(0f, 4f)]
    public float minRollValue = 0.1f;

    [Header("Drive Force")]
    // Enables drive force adjustments based on steering input
    public bool driveForceEnable = false;
    // Multiplier for drive force based on steering input
    [Range(0, 1)]
    public float driveForceMultiplierBySteer = 0.1f;

    [Header("Tire Friction")]
    // Enables tire friction adjustments based on steering input
    public bool tireFriectionEnable = false;
    // Multiplier for tire friction based on steering input
    [Range(0, 1)]
    public float tireFrictionMultiplierBySteer = 0.1f;
    /// <summary>
    /// Not read anywhere in this class; the friction curve input uses maxSpeed instead.
    /// </summary>
    public float tireFrictionSpeed = 200f;

    // Internal variables to store original values and track changes
    float _originalHandlingBiasValue;         // Original handling bias value from the vehicle
    /// <summary>
    /// Added on top of the drift balances; eased towards a target only after timeBeforeDrifting,
    /// and zeroed whenever the car stops drifting.
    /// </summary>
    float handlingBiasValueChanger = 0;      // Tracks changes to handling bias during drifting

    float _originalAntiRollValue;             // Original anti-roll value from the vehicle
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    float antiRollChanger = 0;

    float _originalMotorDriveForce;           // Original motor drive force from the vehicle
    float _originalTireFriction;              // Original tire friction from the vehicle

    float driftTime = 0;                      // Tracks time spent drifting
    /// <summary>
    /// Only ever decreases and is clamped to 100..200, so after the first step it stays at 100,
    /// e.g. 100 - 2*0.02 = 99.96 clamps back to 100.
    /// </summary>
    float normalSpeed = 100;                  // Base speed for tire friction adjustments

    // Called when the script is first initialized
    void Start()
    {
        // Store the original values from the vehicle controller
        _originalHandlingBiasValue = vehicleController.handlingBias;
        // Captured once; anti-roll is restored to this value once the speed passes the roll threshold.
        _originalAntiRollValue = vehicleController.antiRoll;
        // Drive force is scaled from this captured value rather than the current one, so the steer
        // factor never compounds across frames.
        _originalMotorDriveForce = vehicleController.driveForce;
        _originalTireFriction = vehicleController.tireFriction;
    }

    // FixedUpdate is called once every physics update (usually 50 times per second)
    void FixedUpdate()
    {
        // Handle handling bias adjustment when enabled
        if (handlingBiasEnable)
        {
            // If brake input is low, use the handling bias for accelerating
            if (vehicleController.brakeInput < 0.5f)
                vehicleController.handlingBias = tireFrictionBalanceWhileAccel;
        }
        // Handle drive force adjustment when enabled
        if (driveForceEnable)
        {
            // Adjust the drive force based on steering input
            vehicleController.driveForce = _originalMotorDriveForce + (_originalMotorDriveForce * driveForceMultiplierBySteer * vehicleController.steerInput);
        }

        // Handle tire friction adjustment when enabled and the vehicle is not drifting
        if (tireFriectionEnable && !vehicleController.isDrifting)
        {
            // Slowly decrease the normal speed value and clamp it between 100 and 200
            normalSpeed -= 2 * Time.deltaTime;
            // Curve input is velocityMag / maxSpeed, e.g. 100 / 200 = 0.5.
            normalSpeed = Mathf.Clamp(normalSpeed, 100, 200);

            // Normalize the vehicle's speed
            var pi = vehicleController.velocityMag / maxSpeed;

            // Evaluate the tire friction based on normalized speed
            float tf = vehicleController.handling.tireFriction.Evaluate(pi);
            // Adjust tire friction based on current steering input
            vehicleController.tireFriction = tf + (tf * tireFrictionMultiplierBySteer * vehicleController.steerInput);
        }

        // Handle drifting modifications (handled by a separate function)
        DriftingModifier();

        // Handle anti-roll adjustments when enabled
        if (rollEnable)
        {
            // If the speed has decreased below a minimum threshold
            if ((vehicleController.velocityMag / maxSpeed) < minRollValue)
            {
                // If the brake is not applied and the acceleration input is present
                if ((vehicleController.brakeInput == 0) && (vehicleController.accelInput > 0))
                {
                    // If the normalized speed is above 0.1 (aka the car is moving)
                    if ((vehicleController.velocityMag / maxSpeed) > 0.1f)
                        vehicleController.antiRoll = (minRollValue / (vehicleController.velocityMag / maxSpeed));

                    // If the speed is below 0.1 (aka the car is not moving)
                    if (vehicleController.velocityMag < 0.1f)
                        vehicleController.antiRoll = 0f;
                }
            }
            else
                vehicleController.antiRoll = _originalAntiRollValue;
        }
    }

    // Modify behavior when the vehicle is drifting
    void DriftingModifier()
    {
        // Runs after the accel bias and friction steps, so while drifting its handling bias wins
        // over the accel value set earlier in the same step.
        if (vehicleController.isDrifting)
        {
            // Increment the drift time
            driftTime += Time.deltaTime;

            // The changer only moves once driftTime has passed the threshold and is added to the
            // full-drift balance; a fresh drift starts at the plain before-drift balance because
            // the changer was reset to zero.
            if (driftTime < timeBeforeDrifting) // If the drifting has not lasted long enough
            {
                // Set the handling bias before drifting is fully executed
                vehicleController.handlingBias = tireFrictionBalanceBeforeDrfit + handlingBiasValueChanger;
            }
            else // If the drift time exceeds the required duration
            {
                // Set handling bias during full drift
                vehicleController.handlingBias = tireFrictionBalanceWhileDrift + handlingBiasValueChanger;

                // Adjust handling bias based on steering input during the drift
                if (vehicleController.steerInput == 0)
                    handlingBiasValueChanger = Mathf.Lerp(handlingBiasValueChanger, handlingBiasBeforeDrift, Time.deltaTime * timeMultiplierFromAccelToDrift);
                else
                    handlingBiasValueChanger = Mathf.Lerp(handlingBiasValueChanger, handlingBiasFinalDfrift, Time.deltaTime * timeMultiplierFromAccelToDrift);
            }
        }
        else // If the vehicle is not drifting
        {
            // Reset drift time and handling bias value changer
            driftTime = 0;
            // Resetting here makes every new drift start its build-up timer and bias offset from
            // zero.
            handlingBiasValueChanger = 0;
        }
    }
}
