using UnityEngine;

public static class GameObjectExtensions
{
	/// <summary>
	/// Puts the object under the parent at its origin, unrotated and unscaled, on the parent's layer.
	/// </summary>
	public static void SetParentAndAlign(this GameObject child, GameObject parent)
	{
		child.transform.SetParent(parent.transform, false);
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
		child.transform.localScale = Vector3.one;
		child.layer = parent.layer;
	}
}
