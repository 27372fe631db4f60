using EVP;
using UnityEngine;

/// <summary>
/// Chase camera of the play scene: follows its target from behind and above.
/// </summary>
public class VehicleCamera : MonoBehaviour
{
	public Transform target;

	public VehicleController TargetCar;

	public float distance = 6f;

	public float height = 2f;

	public float smoothing = 5f;

	private void LateUpdate()
	{
		if (target != null)
			Move(Mathf.Clamp01(smoothing * Time.deltaTime));
	}

	/// <summary>
	/// Puts the camera at its place behind the target at once.
	/// </summary>
	public void ForceMove()
	{
		Move(1f);
	}

	private void Move(float t)
	{
		Vector3 goal = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, goal, t);
		transform.LookAt(target);
	}
}
