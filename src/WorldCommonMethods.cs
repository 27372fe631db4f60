using UnityEngine;

/// <summary>
/// Helpers shared by the play scene's objects.
/// </summary>
public static class WorldCommonMethods
{
	/// <summary>
	/// Every collider under one object stops colliding with every collider under the other.
	/// </summary>
	public static void MuteContactsBetweenGameobjects(GameObject first, GameObject second)
	{
		foreach (Collider a in first.GetComponentsInChildren<Collider>(true))
		{
			foreach (Collider b in second.GetComponentsInChildren<Collider>(true))
			{
				Physics.IgnoreCollision(a, b);
			}
		}
	}
}
