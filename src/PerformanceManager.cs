/*
 * Chooses and applies a graphics profile from a performance table, optionally by hardware and then
 * automatically by measured frame rate. Start may pick a hardware-based profile and begin
 * measuring, then waits for the player record; a valid saved index stops measuring and is applied
 * manually. While measuring, each FPS sample can step the profile index down or up, and a cooldown
 * follows each step. A second coroutine adds up unpaused time per profile and, when the total time
 * runs out, fixes the profile held longest. The FPS handler, the coroutines and the public
 * controls share a set of flags, and every applied profile raises a static event.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.SceneManagement;



public class PerformanceManager : Singleton<PerformanceManager>
{
    public Profile actualProfile { get; private set; }

    /// <summary>
    /// Raised after every profile change, whether manual, automatic or final; subscribers are
    /// static and must unsubscribe themselves.
    /// </summary>
    public static event Action OnPerformanceProfileChanged;

    public int actualProfileIndex { get; private set; }

    public Resolution initialResolution { get; private set; }

    public T GetModule<T>() where T : ProfileModule
    {
        return performanceTable.GetProfileModule<T>(actualProfile);
    }

    public PerfomanceMode GetState()
    {
        return state;
    }

    public Profile GetActualProfile()
    {
        return actualProfile;
    }

    public int GetActualProfileIndex()
    {
        return actualProfileIndex;
    }

    public void SetManualProfile(int profileIndex)
    {
        SetManualProfile(performanceTable.GetProfile(profileIndex));
    }

    public void SetManualProfile(Profile profile)
    {
        // The state is set before SetProfile so the log line and event handlers already see
        // Manual.
        state = PerfomanceMode.Manual;
        SetProfile(profile);
        // This saves the index SetProfile has just computed, so it must come after that call.
        SaveProfileChoice(actualProfileIndex);
    }

    /// <summary>
    /// The profile the player chose is kept in the player record for the next start; -1 is none (automatic).
    /// </summary>
    private void SaveProfileChoice(int profileIndex)
    {
        // If the player record has not been read yet, the choice is not stored at all.
        if (ManagerDAO.Instance.initialized)
        {
            ManagerDAO.Instance.PlayerInfo.GraphicQualitySetting = profileIndex;
            ManagerDAO.Instance.SavePlayerInfo();
        }
    }

    public void SetFinalProfile(int profileIndex)
    {
        state = PerfomanceMode.Automatic_Final;
        SetProfile(profileIndex);
    }

    public void StartMeasurement()
    {
        state = PerfomanceMode.Automatic;
        // Clearing the saved choice keeps the next start from forcing a manual profile.
        SaveProfileChoice(-1);
        adjustProfileWithFPS = true;
        // Removing the handler before adding it keeps repeated starts from subscribing it twice.
        FPSMeasurement.OnFPSSample -= CheckFPSRange;
        FPSMeasurement.OnFPSSample += CheckFPSRange;
        // One coroutine opens adjustment after waitForInitialAdjustment; the other ends the whole
        // measurement after totalStabilizationTime.
        WaitForAdjustInitialization_Routine = StartCoroutine(WaitForAdjustInitialization());
        WaitForTotalStabilization_Routine = StartCoroutine(WaitForTotalStabilization());
    }

    public void ResetMeasurement()
    {
        StopMeasurement();
        // Zeroing the lowered count allows raising again, and fresh timers make the final choice
        // depend on the new run only.
        timesLowered = 0;
        profilesTimer = new float[numProfiles];
        StartMeasurement();
    }

    public void StopMeasurement()
    {
        adjustProfileWithFPS = false;
        waitedStartInit = false;
        justChangedProfile = false;
        FPSMeasurement.OnFPSSample -= CheckFPSRange;
        foreach (Coroutine routine in new[] { WaitForAdjustInitialization_Routine, WaitForStabilize_Routine, WaitForTotalStabilization_Routine, RestorePausedAdjustProfile_Routine })
            if (routine != null)
                StopCoroutine(routine);
    }

    public void PausePerformanceChecker(bool pause)
    {
        if (RestorePausedAdjustProfile_Routine != null)
            StopCoroutine(RestorePausedAdjustProfile_Routine);
        // Pausing takes effect at once, but resuming waits profileStabilizationTime, and only when
        // a pause was active; a new call restarts that delay.
        if (pause)
            adjustProfilePaused = true;
        else if (adjustProfilePaused)
            RestorePausedAdjustProfile_Routine = StartCoroutine(RestorePausedAdjustProfile());
    }

    private void Awake()
    {
        initialResolution = Screen.currentResolution;
        // The profile count is read once here, so the table must already be filled and must not
        // change size later.
        numProfiles = performanceTable.profiles.Count;
        profilesTimer = new float[numProfiles];
    }

    private IEnumerator Start()
    {
        // The hardware profile is applied first, so automatic measurement begins from it.
        if (setInitialProfileByHardware)
            SetProfileByHardware();
        if (autoStartAutomaticProfile)
            StartMeasurement();
        // A profile the player chose is taken again once the player record is read.
        yield return new WaitUntil(() => ManagerDAO.Instance.initialized);
        int savedProfile = (int)ManagerDAO.Instance.PlayerInfo.GraphicQualitySetting;
        // A saved index of -1 or one outside the table leaves the hardware or automatic choice in
        // place.
        if (savedProfile >= 0 && savedProfile < numProfiles)
        {
            StopMeasurement();
            SetManualProfile(savedProfile);
        }
    }

    private void OnApplicationFocus(bool focus)
    {
        // Losing focus pauses adjustment and timing; regaining it resumes them after the
        // stabilization delay.
        PausePerformanceChecker(!focus);
    }

    private void OnDisable()
    {
        FPSMeasurement.OnFPSSample -= CheckFPSRange;
    }

    private void SetProfile(int profileIndex)
    {
        SetProfile(performanceTable.GetProfile(profileIndex));
    }

    private void SetProfile(Profile profile)
    {
        performanceTable.ApplyProfile(profile);
        actualProfile = profile;
        // The index is the profile's position in the table, which drives stepping and the
        // per-profile timers.
        actualProfileIndex = performanceTable.profiles.IndexOf(profile);
        Debug.Log("PerformanceManager: profile " + profile.nameId + " (" + state + ")");
        OnPerformanceProfileChanged?.Invoke();
    }

    private void SetProfileByHardware()
    {
        SetProfile(performanceTable.ApplyProfileByHardware(new ProfileHardwareParams
        {
            ram = SystemInfo.systemMemorySize,
            vRam = SystemInfo.graphicsMemorySize,
            processorFrequency = SystemInfo.processorFrequency
        }));
    }

    /// <summary>
    /// Lowers the profile below its minimum frame rate and raises it above its maximum; a profile is not
    /// raised again once one had to be lowered.
    /// </summary>
    private void CheckFPSRange(float average)
    {
        last_average = average;
        // The average is stored even when skipped; steps happen only after the initial wait, when
        // not paused and outside a post-change cooldown.
        if (!adjustProfileWithFPS || adjustProfilePaused || !waitedStartInit || justChangedProfile)
            return;
        // Example: minFPS 30, average 24, index 2 gives index 1 and timesLowered 1, after which
        // raising is blocked until a reset.
        if (average < actualProfile.minFPS && actualProfileIndex > 0)
        {
            timesLowered++;
            SetProfile(actualProfileIndex - 1);
        }
        else if (average > actualProfile.maxFPS && actualProfileIndex < numProfiles - 1 && timesLowered == 0)
        {
            SetProfile(actualProfileIndex + 1);
        }
        else
        {
            return;
        }
        // Samples are ignored for profileStabilizationTime after a step so the new profile's rate
        // can settle.
        justChangedProfile = true;
        WaitForStabilize_Routine = StartCoroutine(WaitForStabilize());
    }

    private IEnumerator WaitForAdjustInitialization()
    {
        yield return new WaitForSecondsRealtime(waitForInitialAdjustment);
        waitedStartInit = true;
    }

    private IEnumerator WaitForStabilize()
    {
        yield return new WaitForSecondsRealtime(profileStabilizationTime);
        justChangedProfile = false;
    }

    private IEnumerator RestorePausedAdjustProfile()
    {
        yield return new WaitForSecondsRealtime(profileStabilizationTime);
        adjustProfilePaused = false;
    }

    /// <summary>
    /// Counts the time spent in each profile while adjusting; the profile that held longest is the final one.
    /// </summary>
    private IEnumerator WaitForTotalStabilization()
    {
        float elapsed = 0f;
        while (elapsed < totalStabilizationTime)
        {
            yield return null;
            // While paused, neither the total nor the current profile's time advances.
            if (adjustProfilePaused)
                continue;
            elapsed += Time.unscaledDeltaTime;
            // Time goes to whichever profile is active, cooldown periods included.
            profilesTimer[actualProfileIndex] += Time.unscaledDeltaTime;
        }
        StopMeasurement();
        // The final profile is applied without saving a player choice.
        SetFinalProfile(GetFinalProfile(profilesTimer));
    }

    private int GetFinalProfile(float[] timerArray)
    {
        int final = 0;
        // A strictly greater check lets the lowest index win ties: timers {5, 12, 12} give 1, and
        // all zeros give 0.
        for (int i = 1; i < timerArray.Length; i++)
            if (timerArray[i] > timerArray[final])
                final = i;
        return final;
    }

    public void ShowDebugMemory()
    {
        // The search includes inactive objects.
        FindObjectOfType<DebugMemory>(true).Pressed_ShowMemoryDiag();
    }

    /// <summary>
    /// Memory readers in Mb: the device's memory, and what the game has reserved and allocated.
    /// </summary>
    public static int GetSystemMemoryBlock()
    {
        return SystemInfo.systemMemorySize;
    }

    public static int GetReservedMemory()
    {
        return AndroidMemoryManagerAPI.ToMb(Profiler.GetTotalReservedMemoryLong());
    }

    public static int GetAllocatedMemory()
    {
        return AndroidMemoryManagerAPI.ToMb(Profiler.GetTotalAllocatedMemoryLong());
    }

    public PerformanceTable performanceTable;

    public bool autoStartAutomaticProfile;

    public bool setInitialProfileByHardware;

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
