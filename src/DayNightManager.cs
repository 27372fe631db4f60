using System;
using UnityEngine;

public class DayNightManager
{
	/// <summary>
	/// Values run 0..3 in cycle order; the numbers are stored with the state, so reordering changes
	/// them.
	/// </summary>
	public enum DayNightState
	{
		Day = 0,
		DayToNight = 1,
		Night = 2,
		NightToDay = 3,
	}

	public static void ResetState()
	{
	}

	public static DayNightState GetState()
	{
		return default;
	}

	public float GetDayNightTime()
	{
		return default;
	}

	public void Update(float deltaTime)
	{
	}

	public static void NextState()
	{
	}

	public static Action<DayNightState> StateChanged;

	/// <summary>
	/// Static, so the state and time are shared by all DayNightManager instances.
	/// </summary>
	private static DayNightState state;

	private static float currentTime;

	private readonly float[] satatesDuration;
}
