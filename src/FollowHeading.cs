/*
 * Holds a vehicle reference and a heading limited to 10–45 in the Inspector.
 */
using UnityEngine;

public class FollowHeading : MonoBehaviour
{
	[Range(10f, 45f)]
	public float heading;

	private EVP.VehicleController m_vehicle;

	private void OnEnable()
	{
	}

	private void FixedUpdate()
	{
	}
}
