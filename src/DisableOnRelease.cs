using UnityEngine;

/// <summary>
/// Turns its object off in a release (non-debug) build.
/// </summary>
public class DisableOnRelease : MonoBehaviour
{
	private void Awake()
	{
		if (!Debug.isDebugBuild)
			gameObject.SetActive(false);
	}
}
