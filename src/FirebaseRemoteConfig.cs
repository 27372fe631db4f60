using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Drives the Firebase remote config lifecycle through InnerState, holding fetched values in a
/// RemoteData instance.
/// </summary>
public class FirebaseRemoteConfig : MonoBehaviour
{
    public static bool DebugLog;

    /// <summary>
    /// Ceiling in seconds for the setup and fetch cooldown lapses tracked below.
    /// </summary>
    private const float MAX_COOLDOWN_LAPSE = 15f;
    private FirebaseRemoteConfig.InnerState _currentState;
    /// <summary>
    /// The last-attempt fields and cooldown lapses are floats, so they are read as seconds.
    /// </summary>
    private float lastAccessAttempt;
    private float lastFetchAttempt;
    private float lastSetupCooldownLapse;
    private float lastFetchCooldownLapse;
    /// <summary>
    /// Set from OnApplicationPause so Update can tell the app is paused.
    /// </summary>
    private bool paused;
    private bool _hasStarted;
    private RemoteData _remoteData;
    private bool successfullReaded;
    /// <summary>
    /// Raised with two InnerState values when the state changes.
    /// </summary>
    public static Action<FirebaseRemoteConfig.InnerState, FirebaseRemoteConfig.InnerState> StatusChanged;

    private FirebaseRemoteConfig.InnerState CurrentState
    {
        get { return _currentState; }
        set { _currentState = value; }
    }

    /// <summary>
    /// Each serialized string names a remote config key, so these must match the keys defined on
    /// the Firebase side.
    /// </summary>
    [SerializeField]
    private string time_for_event;
    [SerializeField]
    private string version_key;
    [SerializeField]
    private string interstitial_first_time_key;
    [SerializeField]
    private string interstitial_generic_timer_key;
    [SerializeField]
    private string interstitial_pause_times_key;
    [SerializeField]
    private string interstitial_in_game_start_timer_key;
    [SerializeField]
    private string interstitial_in_game_countdown_timer_key;
    [SerializeField]
    private string interstitial_fail_number_key;
    [SerializeField]
    private string interstitial_amplitude_key;
    [SerializeField]
    private string weldalor_i_in_game_start_key;
    [SerializeField]
    private string weldalor_i_garage_key;
    [SerializeField]
    private string weldalor_i_challenge_fail_retry_key;
    [SerializeField]
    private string weldalor_i_challenge_start_key;
    [SerializeField]
    private string weldalor_i_challenge_end_key;
    [SerializeField]
    private string weldalor_i_pause_key;
    [SerializeField]
    private string weldalor_i_in_game_countdown_key;
    [SerializeField]
    private string max_videos_per_hour_key;
    [SerializeField]
    private string video_reward_cooldown_key;
    [SerializeField]
    private string currency_reward_key;
    [SerializeField]
    private string time_servers_key;
    [SerializeField]
    private string rewarded_home_activation_key;
    [SerializeField]
    private string subscription_enabled_key;
    [SerializeField]
    private string MAIN_MENU_SCROLL_KEY;
    [SerializeField]
    private string amplitude_countries_key;
    [SerializeField]
    private string developer_devices_key;
    [SerializeField]
    private string cloud_enabled_key;
    [SerializeField]
    private string ads_init_time_out_key;

    /// <summary>
    /// Key-to-value map for the SettingDefaults state, set before any fetch.
    /// </summary>
    private Dictionary<string, object> defaults;
    /// <summary>
    /// Separate fail and success flags, so a state with neither set means initialization has not
    /// finished.
    /// </summary>
    private bool firebaseInitFail;
    private bool firebaseInitSuccess;
    private bool launchRemoteSecureThread;

    private void Start() { }

    public void Init(RemoteData data) { }

    private void InitializeRemoteParams(RemoteData data) { }

    private void GetRemoteParams(ref RemoteData data) { }

    private void GetFirebaseConfig() { }

    private void CheckFirebaseStatus() { }

    /// <summary>
    /// Second status check beside CheckFirebaseStatus; keep both in mind when changing how
    /// readiness is detected.
    /// </summary>
    private void CheckFirebaseStatus_hack() { }

    private void OnApplicationPause(bool pause) { }

    private void Update() { }

    private void CheckCurrentState() { }

    private void SettingDefaults() { }

    private void HandleFetched() { }

    private void HandleFailedFetch() { }

    public void ReadAllData() { }

    private void GetAuthToken() { }

    /// <summary>
    /// Fetch lifecycle states; FetchCooldown and SetupCooldown are waits between retries rather
    /// than end states.
    /// </summary>
    public enum InnerState
    {
        None,
        NotReady,
        SettingDefaults,
        SetupCooldown,
        Accessing,
        ReadyToFetch,
        Fetching,
        Fetched,
        HandledFetched,
        PendingFetch,
        FailedToFetch,
        /// <summary>
        /// Failed fetch kept apart from FailedToFetch when the fetch was throttled.
        /// </summary>
        FailedToFetchThrottled,
        FetchCooldown,
        FetchTiemout
    }

}
