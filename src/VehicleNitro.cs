using UnityEngine;

public class VehicleNitro : MonoBehaviour
{
	/// <summary>
	/// Unity stores the mode as its number, so renumbering these changes the setting on existing
	/// components.
	/// </summary>
	public enum Mode
	{
		Acceleration = 0,
		Impulse = 1,
	}

	public Mode mode;

	public float value;

	public float maxVelocity;

	public KeyCode key;

	private Rigidbody m_rigidbody;

	private void OnEnable()
	{
		m_rigidbody = GetComponent<Rigidbody>();
	}

	private void Update()
	{
		// One push per key press, while the car is below maxVelocity.
		if (mode == Mode.Impulse && Input.GetKeyDown(key) && m_rigidbody.velocity.magnitude < maxVelocity)
			m_rigidbody.AddForce(transform.forward * value, ForceMode.Impulse);
	}

	private void FixedUpdate()
	{
		// A steady push while the key is held, until the car reaches maxVelocity.
		if (mode == Mode.Acceleration && Input.GetKey(key) && m_rigidbody.velocity.magnitude < maxVelocity)
			m_rigidbody.AddForce(transform.forward * value, ForceMode.Acceleration);
	}
}
