/*
 * Stores the steering, throttle, brake and handbrake values given to its setters, and writes them
 * to the driven car at each physics step. The vehicle manager's change event sets the target.
 * While no target is set, the player car of the active phase is used instead. If the target has an
 * AIM_CarInput, the values go there rather than into the controller's fields.
 */
using EVP;
using UnityEngine;

public class CarInputManager : MonoBehaviour
{
	private VehicleController target;

	private VehicleManager vehicleManager;

	private VehicleController manager_selected_target;

	private float forwardInput;

	private float steerInput;

	private float reverseInput;

	private float handbrakeInput;

	private bool m_doReset;

	private void Update()
	{
		// The target is only filled while it is null, so this never replaces a car that the
		// manager has chosen.
		if (target == null && ActionPhaseLogic.activeInstance != null && ActionPhaseLogic.activeInstance.PlayerCar != null)
			target = ActionPhaseLogic.activeInstance.PlayerCar.GetComponentInChildren<VehicleController>();
	}

	public void SteerInput(float steerAmount)
	{
		steerInput = steerAmount;
	}

	public void ThrottleInput(float throttleAmount)
	{
		forwardInput = throttleAmount;
	}

	public void BrakeInput(float brakeAmount)
	{
		reverseInput = brakeAmount;
	}

	public void HandBrakeInput(float handBrakeAmount)
	{
		handbrakeInput = handBrakeAmount;
	}

	private void OnEnable()
	{
		vehicleManager = FindObjectOfType<VehicleManager>();
		if (vehicleManager != null)
			vehicleManager.onVehicleChanged += OnVehicleChanged;
	}

	private void OnDisable()
	{
		if (vehicleManager != null)
			vehicleManager.onVehicleChanged -= OnVehicleChanged;
	}

	private void OnVehicleChanged(VehicleController newVehicle)
	{
		manager_selected_target = newVehicle;
		target = newVehicle;
	}

	private void FixedUpdate()
	{
		if (target != null)
			ApplyInput();
	}

	private void ApplyInput()
	{
		AIM_CarInput carInput = target.GetComponent<AIM_CarInput>();
		if (carInput != null)
		{
			carInput.steer = Mathf.Clamp(steerInput, -1f, 1f);
			// Throttle and brake share one signed axis. For example, throttle 0.8 with brake 0.3
			// gives 0.5, and full brake with no throttle gives -1.
			carInput.accelerate = Mathf.Clamp(forwardInput - reverseInput, -1f, 1f);
			// The analog handbrake becomes on or off at the halfway point: 0.6 engages it, but 0.5
			// does not.
			carInput.handbrake = handbrakeInput > 0.5f;
			return;
		}
		target.steerInput = Mathf.Clamp(steerInput, -1f, 1f);
		target.accelInput = Mathf.Clamp(forwardInput - reverseInput, -1f, 1f);
		// On this path, the handbrake value feeds the controller's brake input.
		target.brakeInput = Mathf.Clamp01(handbrakeInput);
	}
}
