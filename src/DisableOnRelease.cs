using UnityEngine;

/// <summary>
/// Awake has an empty body, so this component has no effect at run time.
/// </summary>
public class DisableOnRelease : MonoBehaviour
{
	private void Awake()
	{
	}
}
