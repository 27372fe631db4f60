using UnityEngine;

/// <summary>
/// Base of the pools of spawned objects; a pool keeps its objects as its children.
/// </summary>
public abstract class AbstractSpawnablePooling : MonoBehaviour
{
	/// <summary>
	/// Destroys what every pool in the scene keeps.
	/// </summary>
	public static void ClearAllPools()
	{
		foreach (AbstractSpawnablePooling pool in FindObjectsOfType<AbstractSpawnablePooling>())
			foreach (Transform spawned in pool.transform)
				Destroy(spawned.gameObject);
	}
}
