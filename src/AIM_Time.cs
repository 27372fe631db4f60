using System;
using UnityEngine;

/// <summary>
/// The play scene's clock (ActionPhaseLogic.aim_time): runs the day/night cycle frame by frame and tells
/// of each new state.
/// </summary>
public class AIM_Time : MonoBehaviour
{
	/// <summary>
	/// Seconds each day/night state lasts, by state (scene value).
	/// </summary>
	public float[] statesDuration;

	public Action<DayNightManager.DayNightState> onCycleChanged;

	public Action<DayNightManagerHD.DayNightState> onCycleChangedHD;

	private DayNightManager cycle;

	private void Awake()
	{
		DayNightManager.ResetState();
		cycle = new DayNightManager(statesDuration);
	}

	private void OnEnable()
	{
		DayNightManager.StateChanged += OnStateChanged;
		DayNightManagerHD.StateChanged += OnStateChangedHD;
	}

	private void OnDisable()
	{
		DayNightManager.StateChanged -= OnStateChanged;
		DayNightManagerHD.StateChanged -= OnStateChangedHD;
	}

	private void Update()
	{
		cycle.Update(Time.deltaTime);
	}

	private void OnStateChanged(DayNightManager.DayNightState state)
	{
		onCycleChanged?.Invoke(state);
	}

	private void OnStateChangedHD(DayNightManagerHD.DayNightState state)
	{
		onCycleChangedHD?.Invoke(state);
	}

	/// <summary>
	/// The label of a state of the HD cycle.
	/// </summary>
	public string NextStateToStr(DayNightManagerHD.DayNightState state)
	{
		return state.ToString();
	}
}
