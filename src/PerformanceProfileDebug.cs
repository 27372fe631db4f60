/*
 * A debug panel that lists one button per profile plus an Auto button and shows the current
 * profile name and frame rates. While enabled it listens to FPS samples and to the manager's
 * profile event, rebuilding the buttons on every profile change. TwoDigits formats rates from
 * strings built once in the static constructor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PerformanceProfileDebug : MonoBehaviour
{
    /// <summary>
    /// The buttons go in the panel's layout group.
    /// </summary>
    private void Start()
    {
        // The layout group is found once, even when it is inactive.
        this.buttonContainer = base.GetComponentInChildren<LayoutGroup>(true).transform;
        this.InitializeProfileHUD();
    }

    private void InitializeProfileHUD()
    {
        // GetComponentsInChildren also returns the container itself, so it is skipped; the
        // destroyed buttons only disappear at the end of the frame.
        foreach (Transform transform in this.buttonContainer.GetComponentsInChildren<Transform>())
        {
            if (transform != this.buttonContainer)
            {
                UnityEngine.Object.Destroy(transform.gameObject);
            }
        }
        foreach (Profile profile in PerformanceManager.Instance.performanceTable.profiles)
        {
            UnityEngine.Object.Instantiate<PerformanceProfileButtonDebug>(this.profileButtonPrefab, this.buttonContainer).Initialize(profile);
        }
        // The Auto button always comes last, after the profile buttons.
        UnityEngine.Object.Instantiate<PerformanceProfileButtonDebug>(this.profileButtonPrefab, this.buttonContainer).InitializeAuto();
    }

    private void OnEnable()
    {
        // Without a manager instance nothing is subscribed, and OnDisable skips unsubscribing the
        // same way.
        if (PerformanceManager.Instance == null)
        {
            return;
        }
        this.SetProfileName();
        FPSMeasurement.OnFPSSample += this.CheckFPSRange;
        PerformanceManager.OnPerformanceProfileChanged += this.SetProfileName;
        PerformanceManager.OnPerformanceProfileChanged += this.InitializeProfileHUD;
    }

    private void OnDisable()
    {
        if (PerformanceManager.Instance == null)
        {
            return;
        }
        FPSMeasurement.OnFPSSample -= this.CheckFPSRange;
        PerformanceManager.OnPerformanceProfileChanged -= this.SetProfileName;
        PerformanceManager.OnPerformanceProfileChanged -= this.InitializeProfileHUD;
    }

    public void SetProfileName()
    {
        Profile profile = PerformanceManager.Instance.GetActualProfile();
        // Before any profile has been applied, the label shows an empty string.
        this.currentProfile.text = profile != null ? profile.nameId : string.Empty;
    }

    /// <summary>
    /// Shows this frame's rate and the average the manager checks against the profile's range.
    /// </summary>
    private void CheckFPSRange(float average)
    {
        // This is the rate of the last frame alone, while the second label shows the sampled
        // average.
        this.currentFPS.text = PerformanceProfileDebug.TwoDigits(1f / Time.unscaledDeltaTime);
        this.currentTotalFPS.text = PerformanceProfileDebug.TwoDigits(average);
    }

    /// <summary>
    /// A frame rate as two digits, from the strings built once: "00" to "99".
    /// </summary>
    public static string TwoDigits(float fps)
    {
        // Example: 59.6 rounds to 60 and gives "60"; 143 gives "99"; negative rates give "00".
        return PerformanceProfileDebug.stringsFrom00To99[Mathf.Clamp(Mathf.RoundToInt(fps), 0, 99)];
    }

    static PerformanceProfileDebug()
    {
        PerformanceProfileDebug.stringsFrom00To99 = new string[100];
        for (int i = 0; i < 100; i++)
        {
            if (i < 10)
            {
                // Single digits get a leading zero so every entry has two characters.
                PerformanceProfileDebug.stringsFrom00To99[i] = "0" + i;
            }
            else
            {
                PerformanceProfileDebug.stringsFrom00To99[i] = string.Empty + i;
            }
        }
    }

    private static string[] stringsFrom00To99;

    public PerformanceProfileButtonDebug profileButtonPrefab;

    public Text currentProfile;

    public Text currentFPS;

    public Text currentTotalFPS;

    private Transform buttonContainer;
}
