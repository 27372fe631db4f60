using UnityEngine;

/// <summary>
/// The garage's ray effect: the renderers under this object.
/// </summary>
public class ChangeClippingOnWarning : MonoBehaviour
{
	/// <summary>
	/// Gives each ray a fresh copy of its material, so its shader starts again from the material's values.
	/// </summary>
	public void ReloadRayShader()
	{
		foreach (Renderer ray in GetComponentsInChildren<Renderer>(true))
			if (ray.sharedMaterial != null)
				ray.material = new Material(ray.sharedMaterial);
	}
}
