/*
 * Deactivates its own GameObject when DayNightManager reports Day. It subscribes in OnEnable and
 * unsubscribes in OnDisable.
 */
using UnityEngine;

public class DisableFlareIfDay : MonoBehaviour
{
	private void OnEnable()
	{
		DayNightManager.StateChanged += OnDayNighChanged;
	}

	private void OnDisable()
	{
		DayNightManager.StateChanged -= OnDayNighChanged;
	}

	private void OnDayNighChanged(DayNightManager.DayNightState state)
	{
		if (state == DayNightManager.DayNightState.Day)
		{
			gameObject.SetActive(false);
		}
	}
}
