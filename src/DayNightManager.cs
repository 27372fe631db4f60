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

	/// <param name="statesDuration">Seconds each state lasts, by state.</param>
	public DayNightManager(float[] statesDuration)
	{
		satatesDuration = statesDuration;
	}

	public static void ResetState()
	{
		state = DayNightState.Day;
		currentTime = 0f;
	}

	public static DayNightState GetState()
	{
		return state;
	}

	/// <summary>
	/// How far the current state has run, 0..1.
	/// </summary>
	public float GetDayNightTime()
	{
		return currentTime / satatesDuration[(int)state];
	}

	/// <summary>
	/// Runs the cycle on: once the current state has lasted its duration the next one begins.
	/// </summary>
	public void Update(float deltaTime)
	{
		currentTime += deltaTime;
		if (currentTime >= satatesDuration[(int)state])
		{
			currentTime -= satatesDuration[(int)state];
			NextState();
		}
	}

	public static void NextState()
	{
		state = GetNextState();
		StateChanged?.Invoke(state);
	}

	/// <summary>
	/// Dark from dusk until dawn: the car's lights turn on and the car is in shadow.
	/// </summary>
	public static bool IsDark(DayNightState state)
	{
		return state == DayNightState.DayToNight || state == DayNightState.Night;
	}

	public static DayNightState GetNextState()
	{
		return (DayNightState)(((int)state + 1) % 4);
	}

	public static string NextStateToStr(DayNightState nextState)
	{
		return nextState.ToString();
	}

	public static Action<DayNightState> StateChanged;

	/// <summary>
	/// Static, so the state and time are shared by all DayNightManager instances.
	/// </summary>
	private static DayNightState state;

	private static float currentTime;

	private readonly float[] satatesDuration;
}
