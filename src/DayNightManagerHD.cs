using System;
using UnityEngine;

// Main class of the day/night cycle. It manages the different states
// of the cycle and provides information about the current state

public class DayNightManagerHD
{
    // Day night states
    public enum DayNightState
    {
        /// <summary>
        /// This value is below every cycle value, so it can never be mistaken for a real phase.
        /// </summary>
        IsNotPlayMode = -1,

        Day = 0,

        /// <summary>
        /// Odd values blend the even phases on either side of them. SunriseToDay (7) wraps back to
        /// Day (0).
        /// </summary>
        DayToAfternoon = 1,

        Afternoon = 2,
        AfternoonToNight = 3,
        Night = 4,

        NightToSunrise = 5,
        Sunrise = 6,
        SunriseToDay = 7
    };

    // Auxiliar enum to tell the cycle to force a certain state
    public enum ForceCycleState
    {
        /// <summary>
        /// Negative values force no phase.
        /// </summary>
        ManualCycle = -2,
        Cycle = -1,

        /// <summary>
        /// These values equal the matching DayNightState values, so one enum can be cast to the
        /// other. Keep the two enums aligned.
        /// </summary>
        Day = 0,
        Afternoon = 2,
        Night = 4,
        Sunrise = 6
    };

    public static System.Action<DayNightState> StateChanged;

    private static DayNightState state;

    private static float currentTime;

    private static float satatesDuration;

    public static void ResetState()
    {
    }

    public static DayNightState GetState()
    {
        return DayNightState.Day;
    }

    public static bool IsSunrise()
    {
        return false;
    }

    public static float GetDayNightTime()
    {
        return 0f;
    }

    public void Update(float deltaTime)
    {

    }

    public static void NextState()
    {
    }
}
