/*
 * Loads game settings from Firebase Remote Config, driven frame by frame from Update once Init has
 * been given a RemoteData. Init turns the game's current values into defaults. The state machine
 * then polls CrashlyticsInit.IsFirebaseInitialized, sets the defaults, fetches, activates and
 * copies every mapped value back into the RemoteData held since Init. A failed or timed-out fetch
 * still reads the values Firebase holds, then retries after a cooldown that grows by one second
 * per failure, up to fifteen. KeyNames ties each RemoteParamsIF field to its remote key, so
 * defaults and reads share one mapping, and StatusChanged reports each transition.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;
public class FirebaseRemoteConfig : MonoBehaviour
{
    /// <summary>
    /// When set, each state transition is logged.
    /// </summary>
    public static bool DebugLog;

    /// <summary>
    /// Cap in seconds for both retry cooldowns, and the fixed fetch timeout.
    /// </summary>
    private const float MAX_COOLDOWN_LAPSE = 15f;
    private FirebaseRemoteConfig.InnerState _currentState;
    /// <summary>
    /// Both attempt times are realtimeSinceStartup stamps; the two lapses start at zero and grow
    /// per failure.
    /// </summary>
    private float lastAccessAttempt;
    private float lastFetchAttempt;
    private float lastSetupCooldownLapse;
    private float lastFetchCooldownLapse;
    private bool paused;
    /// <summary>
    /// Update does nothing until Init sets this.
    /// </summary>
    private bool _hasStarted;
    private RemoteData _remoteData;
    private bool successfullReaded;
    /// <summary>
    /// Receives the old state and then the new state on each transition.
    /// </summary>
    public static Action<FirebaseRemoteConfig.InnerState, FirebaseRemoteConfig.InnerState> StatusChanged;

    private FirebaseRemoteConfig.InnerState CurrentState
    {
        get { return _currentState; }
        set
        {
            // Assigning the current state again does nothing, so listeners hear only real
            // transitions.
            if (_currentState == value)
                return;
            FirebaseRemoteConfig.InnerState old = _currentState;
            _currentState = value;
            if (DebugLog)
                Debug.Log("FirebaseRemoteConfig: " + old + " -> " + value);
            StatusChanged?.Invoke(old, value);
        }
    }

    /// <summary>
    /// Remote key names set in the Inspector; KeyNames pairs each with a RemoteParamsIF field,
    /// except MAIN_MENU_SCROLL_KEY, which is handled on its own.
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

    private Dictionary<string, object> defaults;
    private bool firebaseInitFail;
    private bool firebaseInitSuccess;
    private bool launchRemoteSecureThread;
    /// <summary>
    /// The fetch or activation under way, looked at from Update.
    /// </summary>
    private Task pendingTask;

    /// <summary>
    /// Fully qualified because this class has the same short name as the Firebase one.
    /// </summary>
    private static Firebase.RemoteConfig.FirebaseRemoteConfig Remote
    {
        get { return Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance; }
    }

    /// <summary>
    /// Each RemoteParamsIF field with the remote key it is read under.
    /// </summary>
    private Dictionary<string, string> KeyNames()
    {
        // Each left-hand name must match a public RemoteParamsIF field exactly, since GetField
        // returns null otherwise and the reflection calls then throw.
        return new Dictionary<string, string>
        {
            { "time_for_event", time_for_event }, { "version", version_key },
            { "interstitial_first_time", interstitial_first_time_key }, { "interstitial_generic_timer", interstitial_generic_timer_key },
            { "interstitial_pause_times", interstitial_pause_times_key }, { "interstitial_in_game_start_timer", interstitial_in_game_start_timer_key },
            { "interstitial_in_game_countdown_timer", interstitial_in_game_countdown_timer_key }, { "interstitial_fail_number", interstitial_fail_number_key },
            { "interstitial_amplitude", interstitial_amplitude_key }, { "weldalor_i_in_game_start", weldalor_i_in_game_start_key },
            { "weldalor_i_garage", weldalor_i_garage_key }, { "weldalor_i_challenge_fail_retry", weldalor_i_challenge_fail_retry_key },
            { "weldalor_i_challenge_start", weldalor_i_challenge_start_key }, { "weldalor_i_challenge_end", weldalor_i_challenge_end_key },
            { "weldalor_i_pause", weldalor_i_pause_key }, { "weldalor_i_in_game_countdown", weldalor_i_in_game_countdown_key },
            { "max_videos_per_hour", max_videos_per_hour_key }, { "video_reward_cooldown", video_reward_cooldown_key },
            { "currency_reward", currency_reward_key }, { "time_servers", time_servers_key },
            { "rewarded_home_activation", rewarded_home_activation_key }, { "subscription_enabled", subscription_enabled_key },
            { "amplitude_countries", amplitude_countries_key }, { "developer_devices", developer_devices_key },
            { "cloud_enabled", cloud_enabled_key }, { "ads_init_time_out", ads_init_time_out_key }
        };
    }

    private void Start() { }

    public void Init(RemoteData data)
    {
        _remoteData = data;
        InitializeRemoteParams(data);
        // Set only after the defaults exist, so SettingDefaults never runs without them.
        _hasStarted = true;
        CurrentState = FirebaseRemoteConfig.InnerState.NotReady;
    }

    /// <summary>
    /// The game's own values become the remote config's defaults, each under its key.
    /// </summary>
    private void InitializeRemoteParams(RemoteData data)
    {
        defaults = new Dictionary<string, object>();
        foreach (KeyValuePair<string, string> key in KeyNames())
        {
            object value = typeof(RemoteParamsIF).GetField(key.Key).GetValue(data.remoteParams);
            // Arrays become comma-joined text and other values invariant-culture text, e.g. float
            // 1.5 stays "1.5" on a comma-decimal device; GetRemoteParams reverses both.
            defaults[key.Value] = value is string[] list ? string.Join(",", list) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
        // The scroll entries go in as one JSON string under their own key.
        defaults[MAIN_MENU_SCROLL_KEY] = JsonMapper.ToJson(data.mainmenu_scroll);
    }

    private void GetRemoteParams(ref RemoteData data)
    {
        foreach (KeyValuePair<string, string> key in KeyNames())
        {
            FieldInfo field = typeof(RemoteParamsIF).GetField(key.Key);
            Firebase.RemoteConfig.ConfigValue value = Remote.GetValue(key.Value);
            // Conversion follows the field's declared type: any field that is not float, int or
            // bool must be string[].
            if (field.FieldType == typeof(float))
                field.SetValue(data.remoteParams, (float)value.DoubleValue);
            else if (field.FieldType == typeof(int))
                field.SetValue(data.remoteParams, (int)value.LongValue);
            else if (field.FieldType == typeof(bool))
                field.SetValue(data.remoteParams, value.BooleanValue);
            else
                field.SetValue(data.remoteParams, value.StringValue.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }
        // Parsed back from the same JSON shape written as its default.
        data.mainmenu_scroll = JsonMapper.ToObject<MainmenuScrollIF[]>(Remote.GetValue(MAIN_MENU_SCROLL_KEY).StringValue);
    }

    private void GetFirebaseConfig()
    {
        // Start time for both the fetch timeout and the fetch cooldown.
        lastFetchAttempt = Time.realtimeSinceStartup;
        // A zero cache expiration asks the server for new values instead of cached ones; Update
        // polls the task.
        pendingTask = Remote.FetchAsync(TimeSpan.Zero);
        CurrentState = FirebaseRemoteConfig.InnerState.Fetching;
    }

    private void CheckFirebaseStatus()
    {
        lastAccessAttempt = Time.realtimeSinceStartup;
        firebaseInitSuccess = CrashlyticsInit.IsFirebaseInitialized;
        firebaseInitFail = !firebaseInitSuccess;
        if (firebaseInitSuccess)
        {
            CurrentState = FirebaseRemoteConfig.InnerState.SettingDefaults;
            return;
        }
        // The wait grows one second per failed check, starting from zero: 1 s, then 2 s, and 15 s
        // from the fifteenth failure on.
        lastSetupCooldownLapse = Mathf.Min(lastSetupCooldownLapse + 1f, MAX_COOLDOWN_LAPSE);
        CurrentState = FirebaseRemoteConfig.InnerState.SetupCooldown;
    }

    private void CheckFirebaseStatus_hack() { }

    /// <summary>
    /// While paused, Update skips the state machine entirely.
    /// </summary>
    private void OnApplicationPause(bool pause) { paused = pause; }

    private void Update()
    {
        if (_hasStarted && !paused)
            CheckCurrentState();
    }

    private void CheckCurrentState()
    {
        float now = Time.realtimeSinceStartup;
        switch (CurrentState)
        {
            case FirebaseRemoteConfig.InnerState.NotReady:
                CheckFirebaseStatus();
                break;
            case FirebaseRemoteConfig.InnerState.SettingDefaults:
                SettingDefaults();
                break;
            case FirebaseRemoteConfig.InnerState.SetupCooldown:
                // Once the setup wait has passed since the last check, the next frame checks
                // Firebase again.
                if (now - lastAccessAttempt >= lastSetupCooldownLapse)
                    CurrentState = FirebaseRemoteConfig.InnerState.NotReady;
                break;
            case FirebaseRemoteConfig.InnerState.ReadyToFetch:
                GetFirebaseConfig();
                break;
            case FirebaseRemoteConfig.InnerState.Fetching:
                // A faulted or cancelled fetch counts as failed; a fetch still running after 15
                // seconds times out and is handled the same way, its task no longer watched.
                if (pendingTask.IsCompleted)
                    CurrentState = pendingTask.IsFaulted || pendingTask.IsCanceled ? FirebaseRemoteConfig.InnerState.FailedToFetch : FirebaseRemoteConfig.InnerState.Fetched;
                else if (now - lastFetchAttempt >= MAX_COOLDOWN_LAPSE)
                    CurrentState = FirebaseRemoteConfig.InnerState.FetchTiemout;
                break;
            case FirebaseRemoteConfig.InnerState.Fetched:
                HandleFetched();
                break;
            case FirebaseRemoteConfig.InnerState.PendingFetch:
                // Reads only after ActivateAsync ends, so the fetched values are the ones copied.
                if (pendingTask.IsCompleted)
                {
                    ReadAllData();
                    // HandledFetched has no case in this switch, so a successful run stops here
                    // with no further fetches.
                    CurrentState = FirebaseRemoteConfig.InnerState.HandledFetched;
                }
                break;
            case FirebaseRemoteConfig.InnerState.FailedToFetch:
            case FirebaseRemoteConfig.InnerState.FetchTiemout:
                HandleFailedFetch();
                break;
            case FirebaseRemoteConfig.InnerState.FetchCooldown:
                // Measured from the start of the failed fetch, so after a timeout 15 seconds have
                // already passed and the refetch comes on the next frame.
                if (now - lastFetchAttempt >= lastFetchCooldownLapse)
                    CurrentState = FirebaseRemoteConfig.InnerState.ReadyToFetch;
                break;
        }
    }

    private void SettingDefaults()
    {
        // The state advances in this same frame without waiting for the defaults task.
        Remote.SetDefaultsAsync(defaults);
        CurrentState = FirebaseRemoteConfig.InnerState.ReadyToFetch;
    }

    /// <summary>
    /// Activates what the fetch brought; the values are read once the activation is done, the
    /// defaults where it brought nothing new.
    /// </summary>
    private void HandleFetched()
    {
        pendingTask = Remote.ActivateAsync();
        CurrentState = FirebaseRemoteConfig.InnerState.PendingFetch;
    }

    /// <summary>
    /// The game goes on with the values it has and fetches again after a longer wait each time.
    /// </summary>
    private void HandleFailedFetch()
    {
        ReadAllData();
        // E.g. the third failure waits 3 s; any failure from the fifteenth on waits 15 s.
        lastFetchCooldownLapse = Mathf.Min(lastFetchCooldownLapse + 1f, MAX_COOLDOWN_LAPSE);
        CurrentState = FirebaseRemoteConfig.InnerState.FetchCooldown;
    }

    /// <summary>
    /// Copies whatever Firebase currently serves, activated values or else the defaults, into the
    /// RemoteData given to Init.
    /// </summary>
    public void ReadAllData()
    {
        GetRemoteParams(ref _remoteData);
        successfullReaded = true;
    }

    private void GetAuthToken() { }

    /// <summary>
    /// States with no case in CheckCurrentState leave the machine idle until something sets another
    /// state.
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
        FailedToFetchThrottled,
        FetchCooldown,
        FetchTiemout
    }

}
