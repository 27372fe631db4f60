using UnityEngine;

/// <summary>
/// The time of the chronometers: the game time in seconds, which stands still while the game is
/// paused (timeScale 0).
/// </summary>
public static class Clock
{
	public static float Get()
	{
		return GetPureTime();
	}

	public static float GetPureTime()
	{
		return Time.time;
	}
}
