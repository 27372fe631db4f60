using UnityEngine;

public class ForceShadowPos : MonoBehaviour
{
	private void Start()
	{
	}

	public void CarStatusOnDisable()
	{
	}

	public void CarStatusOnEnable()
	{
	}

	/// <summary>
	/// LateUpdate runs after every Update in the frame, so the shadow is placed after the car has
	/// moved.
	/// </summary>
	private void LateUpdate()
	{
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
