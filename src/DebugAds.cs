/*
 * Fills a debug panel of labels in three stages: remote ads and pop-up settings in Awake, the app
 * version in Start, and live time and remote-settings info every frame. The panel is shown or
 * hidden by enabling its canvas. Layout rebuilds are queued through a coroutine that waits for the
 * end of the frame. A rebuild is triggered on Managers.OnLoadComplete, on disable, and once when
 * internet time first becomes available.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DebugAds : MonoBehaviour
{
    /// <summary>
    /// ShowHidePanel toggles only Canvas.enabled, so the panel's objects stay active while hidden.
    /// Its RectTransform is what ResetLayoutCoroutine rebuilds.
    /// </summary>
    public Canvas content;

    public Text lb_version;

    public Text lb_intersitial_amplitude;
    public Text lb_intersitial_first_timer;
    public Text lb_intersitial_generic_timer;
    public Text lb_intersitial_pause_times;
    public Text lb_intersitial_ingame_start_timer;
    public Text lb_intersitial_ingame_countdown_timer;
    public Text lb_intersitial_fail_number;

    public Text lb_intersitial_in_game_start;
    public Text lb_intersitial_in_garage;

    public Text lb_intersitial_challenge_fail_retry;
    public Text lb_intersitial_challenge_start;
    public Text lb_intersitial_challenge_end;

    public Text lb_intersitial_pause;
    public Text lb_intersitial_in_gameCountdown;

    public Text lb_max_videos_per_hour;
    public Text lb_video_reward_cooldown;
    public Text lb_curency_reward;

    public Text lb_time_servers;
    public Text lb_r_home;
    public Text lb_popups_timer;

    /// <summary>
    /// Latches true the first frame internet time is available, so Update queues that rebuild only
    /// once.
    /// </summary>
    private bool initted = false;

    public void ShowHidePanel()
    {
        content.enabled = !content.enabled;
    }

    /// <summary>
    /// Shows the ads' remote settings and the pop-ups' interval.
    /// </summary>
    void Awake()
    {
        // ManagerAds.Instance and ManagerPopups.Instance are dereferenced here, so both must exist
        // before this Awake runs. These labels keep the values read now and are not rewritten
        // later, unlike the labels Update sets.
        RemoteParamsIF settings = ManagerAds.Instance.remoteParams;
        lb_intersitial_amplitude.text = "interstitial_amplitude: " + settings.interstitial_amplitude;
        lb_intersitial_first_timer.text = "interstitial_first_time: " + settings.interstitial_first_time;
        lb_intersitial_generic_timer.text = "interstitial_generic_timer: " + settings.interstitial_generic_timer;
        lb_intersitial_pause_times.text = "interstitial_pause_times: " + settings.interstitial_pause_times;
        lb_intersitial_ingame_start_timer.text = "interstitial_in_game_start_timer: " + settings.interstitial_in_game_start_timer;
        lb_intersitial_ingame_countdown_timer.text = "interstitial_in_game_countdown_timer: " + settings.interstitial_in_game_countdown_timer;
        lb_intersitial_fail_number.text = "interstitial_fail_number: " + settings.interstitial_fail_number;
        lb_intersitial_in_game_start.text = "weldalor_i_in_game_start: " + settings.weldalor_i_in_game_start;
        lb_intersitial_in_garage.text = "weldalor_i_garage: " + settings.weldalor_i_garage;
        lb_intersitial_challenge_fail_retry.text = "weldalor_i_challenge_fail_retry: " + settings.weldalor_i_challenge_fail_retry;
        lb_intersitial_challenge_start.text = "weldalor_i_challenge_start: " + settings.weldalor_i_challenge_start;
        lb_intersitial_challenge_end.text = "weldalor_i_challenge_end: " + settings.weldalor_i_challenge_end;
        lb_intersitial_pause.text = "weldalor_i_pause: " + settings.weldalor_i_pause;
        lb_intersitial_in_gameCountdown.text = "weldalor_i_in_game_countdown: " + settings.weldalor_i_in_game_countdown;
        lb_max_videos_per_hour.text = "max_videos_per_hour: " + settings.max_videos_per_hour;
        lb_video_reward_cooldown.text = "video_reward_cooldown: " + settings.video_reward_cooldown;
        lb_curency_reward.text = "currency_reward: " + settings.currency_reward;
        lb_popups_timer.text = "popups timer: " + ManagerPopups.Instance.popupTimer;
    }

    void OnDisable()
    {
        Managers.OnLoadComplete -= OnServicesInitialized;
        ResetLayouts();
    }

    void Start()
    {
        // OnServicesInitialized is subscribed here and removed again in OnDisable.
        Managers.OnLoadComplete += OnServicesInitialized;
        lb_version.text = "VERSION: " + Application.version;
    }

    void OnServicesInitialized()
    {
        ResetLayouts();
    }

    void Update()
    {
        //TIMESERVICE DEBUG INFO
        lb_time_servers.text = "TIME SERVERS"
                        + "\nNow " + TimeManager.Instance.currentDateTime.Hour + ":" + TimeManager.Instance.currentDateTime.Minute + " " + TimeManager.Instance.currentDateTime.Day + " " + TimeManager.Instance.currentDateTime.DayOfWeek + " " + TimeManager.Instance.currentDateTime.Month;
        // The remote settings label is only refreshed once the pop-ups' timer exists.
        if (ManagerPopups.Instance.chrono != null)
        {
            // Shows the failed challenge count, the pop-ups timer's debug text and the remote
            // params version, all read again each frame.
            lb_r_home.text = "REMOTE SETTINGS"
                + "\nfailed games counter for Remote Settings: " + ManagerAds.Instance.failChallengeTimes
                + "\nPopups reset timer " + ManagerPopups.Instance.chrono.GetDebugTimer()
                + "\nCurrent tag " + ManagerAds.Instance.remoteParams.version;
        }

        if (!initted)
        {
            // Polled every frame until it first returns true.
            if (TimeManager.Instance.internetTimeUtiliy.HasTimeFromInternet())
            {
                initted = true;
                ResetLayouts();
            }
        }
    }

    public void TestSuiteButton()
    {
    }

    /// <summary>
    /// Each call starts its own coroutine, so several calls in one frame each rebuild at that
    /// frame's end.
    /// </summary>
    protected void ResetLayouts()
    {
        StartCoroutine(ResetLayoutCoroutine());
    }

    private IEnumerator ResetLayoutCoroutine()
    {
        // Waiting for the end of the frame lets this frame's text changes land first.
        // ForceRebuildLayoutImmediate then recalculates the panel's layout at once instead of in
        // Unity's deferred pass.
        yield return new WaitForEndOfFrame();
        LayoutRebuilder.ForceRebuildLayoutImmediate(content.GetComponent<RectTransform>());
    }
}
