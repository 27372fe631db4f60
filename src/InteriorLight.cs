/*
 * Turns the interior light's renderer on and off with the front lights of the parent car,
 * following the car status event.
 */
using UnityEngine;

public class InteriorLight : MonoBehaviour
{
	private CarStatus_ActionPhase carStatus;

	protected Renderer render;

	private void Awake()
	{
		carStatus = GetComponentInParent<CarStatus_ActionPhase>();
		render = GetComponent<Renderer>();
		carStatus.FrontLightsChanged += OnFrontLightsChanged;
	}

	private void OnDisable()
	{
		carStatus.FrontLightsChanged -= OnFrontLightsChanged;
	}

	private void OnFrontLightsChanged(bool state)
	{
		render.enabled = state;
	}
}
