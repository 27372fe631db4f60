using UnityEngine;

/// <summary>
/// A pedestrian in the scene.
/// </summary>
public class Pedestrian : MonoBehaviour
{
	/// <summary>
	/// Takes every pedestrian out of the scene.
	/// </summary>
	public static void ClearInstances()
	{
		foreach (Pedestrian pedestrian in FindObjectsOfType<Pedestrian>())
			Destroy(pedestrian.gameObject);
	}
}
