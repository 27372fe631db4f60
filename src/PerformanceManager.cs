using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;



/// <summary>
/// Picks a graphics profile from hardware or measured frame rate and raises
/// OnPerformanceProfileChanged when it changes.
/// </summary>
public class PerformanceManager : Singleton<PerformanceManager>
{
    public Profile actualProfile { get; private set; }

    /// <summary>
    /// Static event, so subscribers must unsubscribe themselves or they stay referenced after being
    /// disabled.
    /// </summary>
    public static event Action OnPerformanceProfileChanged;

    public int actualProfileIndex { get; private set; }

    public Resolution initialResolution { get; private set; }

    /// <summary>
    /// Returns the default, null for this reference type, for every T.
    /// </summary>
    public T GetModule<T>() where T : ProfileModule
    {
        return default(T);
    }

    public PerfomanceMode GetState()
    {
        return default(PerfomanceMode);
    }

    public Profile GetActualProfile()
    {
        return default(Profile);
    }

    public int GetActualProfileIndex()
    {
        return default(int);
    }

    public void SetManualProfile(int profileIndex)
    {
    }

    /// <summary>
    /// The debug panel pairs this with StopMeasurement so the chosen profile is kept.
    /// </summary>
    public void SetManualProfile(Profile profile)
    {
    }

    public void SetFinalProfile(int profileIndex)
    {
    }

    public void StartMeasurement()
    {
    }

    public void ResetMeasurement()
    {
    }

    public void StopMeasurement()
    {
    }

    public void PausePerformanceChecker(bool pause)
    {
    }

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void OnApplicationFocus(bool focus)
    {
    }

    private void OnDisable()
    {
    }

    private void SetProfile(int profileIndex)
    {
    }

    private void SetProfile(Profile profile)
    {
    }

    private void SetProfileByHardware()
    {
    }

    private void CheckFPSRange(float average)
    {
    }

    private IEnumerator WaitForAdjustInitialization()
    {
        return null;
    }

    private IEnumerator WaitForStabilize()
    {
        return null;
    }

    private IEnumerator RestorePausedAdjustProfile()
    {
        return null;
    }

    private IEnumerator WaitForTotalStabilization()
    {
        return null;
    }

    /// <summary>
    /// Always returns 0, the first profile index, whatever the timer array holds.
    /// </summary>
    private int GetFinalProfile(float[] timerArray)
    {
        return 0;
    }

    public void ShowDebugMemory()
    {
    }

    /// <summary>
    /// These memory readers always return 0.
    /// </summary>
    public static int GetSystemMemoryBlock()
    {
        return 0;
    }

    public static int GetReservedMemory()
    {
        return 0;
    }

    public static int GetAllocatedMemory()
    {
        return 0;
    }

    /// <summary>
    /// The debug panel indexes profiles directly, so profiles[0] must exist for Auto to work.
    /// </summary>
    public PerformanceTable performanceTable;

    public bool autoStartAutomaticProfile;

    public bool setInitialProfileByHardware;

    /// <summary>
    /// Tuning durations for the measurement phases.
    /// </summary>
    public float waitForInitialAdjustment;

    public float profileStabilizationTime;

    public float totalStabilizationTime;

    private PerfomanceMode state;

    private Coroutine WaitForTotalStabilization_Routine;

    private Coroutine WaitForAdjustInitialization_Routine;

    private Coroutine WaitForStabilize_Routine;

    private Coroutine RestorePausedAdjustProfile_Routine;

    private float[] profilesTimer;

    private float last_average;

    private int numProfiles;

    private bool adjustProfileWithFPS;

    private bool adjustProfilePaused;

    private bool waitedStartInit;

    private bool justChangedProfile;

    private int timesLowered;
}
