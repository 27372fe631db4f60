using UnityEngine;

public class ForceShadowPos : MonoBehaviour
{
	private void Start()
	{
		_rigidbody = GetComponentInParent<Rigidbody>();
		localPos = transform.localPosition;
		localrot = transform.localRotation;
	}

	public void CarStatusOnDisable()
	{
		gameObject.SetActive(false);
	}

	public void CarStatusOnEnable()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// LateUpdate runs after every Update in the frame, so the shadow is placed after the car has
	/// moved.
	/// </summary>
	private void LateUpdate()
	{
		// The shadow stays on the ground (at y) under the car, turned only with its heading.
		if (_rigidbody == null)
			return;
		Transform car = _rigidbody.transform;
		Vector3 pos = car.position + Quaternion.Euler(0f, car.eulerAngles.y, 0f) * (localPos + relativeDummyPos);
		transform.SetPositionAndRotation(new Vector3(pos.x, y, pos.z), Quaternion.Euler(0f, car.eulerAngles.y, 0f) * localrot);
	}

	/// <summary>
	/// The ground's height under the car, from the car's body height.
	/// </summary>
	public void SetPosToRbody(float y)
	{
		this.y = y;
	}

	private Rigidbody _rigidbody;

	/// <summary>
	/// Public, so it can be set in the inspector. It is the Y value used for the shadow.
	/// </summary>
	public float y;

	private Vector3 localPos;

	private Quaternion localrot;

	public Vector3 relativeDummyPos;
}
