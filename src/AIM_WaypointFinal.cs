using System;
using UnityEngine;

/// <summary>
/// The last waypoint of a challenge course: the player's car reaching it raises WaypointReached.
/// </summary>
public class AIM_WaypointFinal : MonoBehaviour
{
	public Action WaypointReached;

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag(Tags.PLAYER))
		{
			this.WaypointReached?.Invoke();
		}
	}
}
