using EVP;
using UnityEngine;

/// <summary>
/// Stores steering, throttle, brake and handbrake values from the public input methods so a
/// VehicleController can read them.
/// </summary>
public class CarInputManager : MonoBehaviour
{
	private VehicleController target;

	private VehicleManager vehicleManager;

	/// <summary>
	/// Kept apart from target so a vehicle chosen through the manager can be told from the one
	/// being driven.
	/// </summary>
	private VehicleController manager_selected_target;

	private float forwardInput;

	private float steerInput;

	private float reverseInput;

	private float handbrakeInput;

	private bool m_doReset;

	private void Update()
	{
	}

	public void SteerInput(float steerAmount)
	{
	}

	public void ThrottleInput(float throttleAmount)
	{
	}

	public void BrakeInput(float brakeAmount)
	{
	}

	public void HandBrakeInput(float handBrakeAmount)
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	/// <summary>
	/// Takes a VehicleController, so this method can be subscribed to a vehicle-changed callback.
	/// </summary>
	private void OnVehicleChanged(VehicleController newVehicle)
	{
	}

	/// <summary>
	/// FixedUpdate runs on the physics step, which can differ from the Update rate.
	/// </summary>
	private void FixedUpdate()
	{
	}

	private void ApplyInput()
	{
	}
}
