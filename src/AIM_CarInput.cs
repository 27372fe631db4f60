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

	/// <summary>
	/// The gearbox that the dashboards show: the forward gears share gearMaxSpeed (m/s) evenly.
	/// </summary>
	public int gears = 5;

	public float gearMaxSpeed = 55f;

	private VehicleController vehicleController;

	/// <summary>
	/// Speed in km/h, or in mph for the imperial system.
	/// </summary>
	public float Speed(BrireVio.Utils.UnitSystem units)
	{
		float ms = rigidbodyVelocity.magnitude;
		return units == BrireVio.Utils.UnitSystem.Imperial ? BrireVio.Utils.Conversor.FromMSToMPH(ms) : BrireVio.Utils.Conversor.FromMSToKmH(ms);
	}

	/// <summary>
	/// 0 is neutral (standing), -1 reverse, else the forward gear that the speed falls in.
	/// </summary>
	public int Gear()
	{
		float forward = Vector3.Dot(rigidbodyVelocity, transform.forward);
		if (Mathf.Abs(forward) < 0.5f)
			return 0;
		if (forward < 0f)
			return -1;
		return Mathf.Min(gears, 1 + (int)(forward / (gearMaxSpeed / gears)));
	}

	public static string GearString(int gear)
	{
		return gear == 0 ? "N" : (gear < 0 ? "R" : gear.ToString());
	}

	/// <summary>
	/// Revs from 0 to 1: how far the speed has gone through its gear's span.
	/// </summary>
	public float NormalizedRpm()
	{
		float span = gearMaxSpeed / gears;
		float speed = rigidbodyVelocity.magnitude;
		int gear = Gear();
		if (gear == 0)
			return 0f;
		return gear < 0 ? Mathf.Clamp01(speed / span) : Mathf.Clamp01((speed - (gear - 1) * span) / span);
	}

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
