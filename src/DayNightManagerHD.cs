using System;
using UnityEngine;

// Main class of the day/night cycle. It manages the different states
// of the cycle and provides information about the current state

public class DayNightManagerHD : MonoBehaviour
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

    /// <summary>
    /// Seconds each state lasts (scene value).
    /// </summary>
    public float stateDuration = 60f;

    /// <summary>
    /// The cycle runs on with the frames; a forced state holds it.
    /// </summary>
    public bool updateRealTime = true;

    public static DayNightState situation
    {
        get { return state; }
    }

    private void Awake()
    {
        satatesDuration = stateDuration;
    }

    private void Update()
    {
        if (updateRealTime)
            Update(Time.deltaTime);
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

    public static bool IsSunrise()
    {
        return state == DayNightState.Sunrise;
    }

    /// <summary>
    /// How far the current state has run, 0..1.
    /// </summary>
    public static float GetDayNightTime()
    {
        return currentTime / satatesDuration;
    }

    public void Update(float deltaTime)
    {
        currentTime += deltaTime;
        if (currentTime >= satatesDuration)
        {
            currentTime -= satatesDuration;
            NextState();
        }
    }

    public static void NextState()
    {
        state = (DayNightState)(((int)state + 1) % 8);
        StateChanged?.Invoke(state);
    }

    /// <summary>
    /// The scene's lighting shows the phase its flags name; the cycle goes on from there.
    /// </summary>
    public void SetDayNightQuality(bool day, bool afternoon, bool night)
    {
        SetState(day ? DayNightState.Day : afternoon ? DayNightState.Afternoon : night ? DayNightState.Night : DayNightState.Sunrise);
    }

    /// <summary>
    /// A phase holds the cycle at that state; Cycle lets it run on, ManualCycle holds it where it is.
    /// </summary>
    public void ForceCycle(ForceCycleState cycle)
    {
        updateRealTime = cycle == ForceCycleState.Cycle;
        if (cycle >= ForceCycleState.Day && state != (DayNightState)cycle)
            SetState((DayNightState)cycle);
    }

    public void RestoreDayNightCicle()
    {
        ForceCycle(ForceCycleState.Cycle);
    }

    private static void SetState(DayNightState newState)
    {
        state = newState;
        currentTime = 0f;
        StateChanged?.Invoke(state);
    }
}
