using UnityEngine;

/// <summary>
/// The player car's state as the transporter mode reads it: its pose (flipped, speed, tilt), its
/// rigidbody's drag, and its broken state, which shows the broken wheel, sound and effects.
/// </summary>
public class CarController : MonoBehaviour
{
	public GameObject brokenWheel;

	public CarSFX carSFX;

	public GameObject carParticlesHolder;

	/// <summary>
	/// The part that drives the car; a broken car has it turned off.
	/// </summary>
	public Behaviour body;

	private bool broken;

	public Rigidbody MotorizedRigidbody => GetComponentInChildren<Rigidbody>();

	public WheelCollider[] moveAxleStates => GetComponentsInChildren<WheelCollider>();

	public bool isFlipped => transform.up.y < 0f;

	/// <summary>
	/// Speed in m/s.
	/// </summary>
	public float lastVelocity => MotorizedRigidbody ? MotorizedRigidbody.velocity.magnitude : 0f;

	/// <summary>
	/// Tilt from upright in degrees.
	/// </summary>
	public float actualRotation => Vector3.Angle(transform.up, Vector3.up);

	public bool isHerBroken
	{
		get { return broken; }
		set
		{
			broken = value;
			if (brokenWheel)
			{
				brokenWheel.SetActive(value);
			}
			if (carParticlesHolder)
			{
				carParticlesHolder.SetActive(value);
			}
			if (value && carSFX && carSFX.brokenSFX)
			{
				carSFX.brokenSFX.Play();
			}
		}
	}
}
