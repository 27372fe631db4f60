using UnityEngine;

/// <summary>
/// The traffic cars: each one is driven by its TSTrafficAI.
/// </summary>
public static class TrafficCar
{
	/// <summary>
	/// Takes every traffic car out of the scene.
	/// </summary>
	public static void ClearInstances()
	{
		foreach (TSTrafficAI car in Object.FindObjectsOfType<TSTrafficAI>())
			Object.Destroy(car.gameObject);
	}
}
