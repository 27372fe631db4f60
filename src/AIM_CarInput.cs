using EVP;
using UnityEngine;

/// <summary>
/// The driver's input on the player car: hands accelerate, steer and handbrake to the car's
/// VehicleController each physics step and keeps the car's velocity.
/// </summary>
public class AIM_CarInput : MonoBehaviour
{
	public float accelerate;

	public float steer;

	public bool handbrake;

	public Vector3 rigidbodyVelocity;

	private VehicleController vehicleController;

	private void OnEnable()
	{
		vehicleController = GetComponent<VehicleController>();
	}

	private void FixedUpdate()
	{
		if (vehicleController == null)
			return;
		vehicleController.accelInput = accelerate;
		vehicleController.steerInput = steer;
		vehicleController.brakeInput = handbrake ? 1f : 0f;
		rigidbodyVelocity = vehicleController.vehicleRigidbody.velocity;
	}
}
