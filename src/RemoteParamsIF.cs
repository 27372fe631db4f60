/// <summary>
/// Serializable set of remote tuning values kept as flat public fields: float timers and limits,
/// on/off flags, string lists, a version number and a device type. It has no methods, so units,
/// defaults and how each value is applied are left to the code that reads it.
/// </summary>
[System.Serializable]
public class RemoteParamsIF
{
    public float time_for_event;
    public float interstitial_first_time;
    public float interstitial_generic_timer;
    public float interstitial_pause_times;
    public float interstitial_in_game_start_timer;
    public float interstitial_in_game_countdown_timer;
    public float interstitial_fail_number;
    public bool interstitial_amplitude;
    public bool weldalor_i_in_game_start;
    public bool weldalor_i_garage;
    public bool weldalor_i_challenge_fail_retry;
    public bool weldalor_i_challenge_start;
    public bool weldalor_i_challenge_end;
    public bool weldalor_i_pause;
    public bool weldalor_i_in_game_countdown;
    public bool subscription_enabled;
    public float max_videos_per_hour;
    public float video_reward_cooldown;
    public float currency_reward;
    public string[] time_servers;
    public bool rewarded_home_activation;
    public int version;
    public string[] amplitude_countries;
    public string[] developer_devices;
    /// <summary>
    /// Nested enum whose two members, client and developer, are the values device_type can take.
    /// </summary>
    public enum DeviceType
    {
        client, developer
    }
    public DeviceType device_type;
    public bool cloud_enabled;
    public enum Physics_AB
    {
        original, iteration
    }
    public float ads_init_time_out;
}
