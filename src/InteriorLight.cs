using UnityEngine;

/// <summary>
/// Not a FrontFlareLight, yet has its own private OnFrontLightsChanged.
/// </summary>
public class InteriorLight : MonoBehaviour
{
	private CarStatus_ActionPhase carStatus;

	protected Renderer render;

	private void Awake()
	{
	}

	private void OnDisable()
	{
	}

	private void OnFrontLightsChanged(bool state)
	{
	}
}
