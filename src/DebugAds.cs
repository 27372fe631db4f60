using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DebugAds : MonoBehaviour
{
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

    private bool initted = false;

    public void ShowHidePanel()
    {
    }

    void Awake()
    {
    }

    void OnDisable()
    {
        // Unsubscribing here keeps the static event from calling back into a disabled panel; note
        // that re-enabling does not subscribe again because that happens only in Start.
        AdmanagerServices.servicesInitialized -= OnServicesInitialized;
        ResetLayouts();
    }

    void Start()
    {
        AdmanagerServices.servicesInitialized += OnServicesInitialized;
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
                        + "\nNow " + TimeService.Now().Hour + ":" + TimeService.Now().Minute + " " + TimeService.Now().Day + " " + TimeService.Now().DayOfWeek + " " + TimeService.Now().Month;
        // The remote settings label is only refreshed once that service instance exists.
        if (RemoteSettingsServices.instance != null)
        {
            lb_r_home.text = "REMOTE SETTINGS"
                + "\nfailed games counter for Remote Settings: " + RemoteSettingsServices.instance.globalFailedGamesCounter
                + "\nPopups reset timer " + RemoteSettingsServices.instance.GetPopupsResetTime()
                + "\nCurrent tag " + RemoteSettingsServices.instance.GetRemoteSettings().tag;
        }

        // Rebuilds the layout once, the first time server time arrives, because label text lengths
        // change then.
        if (!initted)
        {
            if (TimeService.serverTimeUDNS > 0)
            {
                initted = true;
                ResetLayouts();
            }
        }
    }

    public void TestSuiteButton()
    {
    }

    protected void ResetLayouts()
    {
        StartCoroutine(ResetLayoutCoroutine());
    }

    private IEnumerator ResetLayoutCoroutine()
    {
        // Waits until the end of the frame so that text set this frame is measured before the
        // forced rebuild.
        yield return new WaitForEndOfFrame();
        LayoutRebuilder.ForceRebuildLayoutImmediate(content.GetComponent<RectTransform>());
    }
}
