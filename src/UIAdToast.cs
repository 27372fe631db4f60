/*
 * Toast shown before an interstitial ad, counting down once per second on its label.
 * ConfigurePreShow writes the starting number from config (240 when unset) into the localised
 * text. OnScreenShowed starts the countdown and registers a handler for a cancelled interstitial,
 * and OnScreenHidden stops the countdown. Disabling a still-visible toast while no interstitial is
 * showing marks the interstitial as open.
 */
using DG.Tweening;
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class UIAdToast : NavToast
{
    public static Action PreInterstitialState;
    public static Action PostInterstitialState;
    
    private const string KEY_AD_COUNTDOWN = "str_action_phase_ad_countdown";

    public TextMeshProUGUI lbCountdown;

    private WaitForSeconds wait;
    private IEnumerator ShowCountdownRoutine;
    private ManagerAds managerAds;

    private void Start()
    {
        managerAds = ManagerAds.Instance;
    }
    
    protected override void ConfigurePreShow()
    {
        // One one-second wait reused for every tick.
        wait ??= new WaitForSeconds(1);

        var countDown = ManagerConfig.GetInt(ManagerConfig.KeyConfig.actionPhaseDuration, 240);
        var countdownString = LocalizationManager.GetTranslation(KEY_AD_COUNTDOWN);
        lbCountdown.text = countdownString.Replace("%s", countDown.ToString());
    }

    protected override void OnScreenShowed()
    {
        ShowCountdownRoutine = ShowCountdown();
        StartCoroutine(ShowCountdownRoutine);
        
        managerAds.AddActionToAction("InterstitialPhaseCancelled", OnActionPhaseInterstitialCancelled);
    }

    protected override void OnScreenHidden()
    {
        StopCoroutine(ShowCountdownRoutine);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        if (!IsVisible || managerAds.isShowingInterstitial)
        {
            return;
        }
        
        managerAds.MarkInterstitialAsOpen(true);
    }

    private void OnActionPhaseInterstitialCancelled()
    {
        var actionPhaseHUD = FindObjectOfType<ActionPhaseHUD>();
        actionPhaseHUD.lbCountdown.gameObject.SetActive(false);
    }
    #region IEnumerators

    private IEnumerator ShowCountdown()
    {
        while (lbCountdown.isActiveAndEnabled)
        {
            // Current number is read back from the label as the text before its first 's', so the
            // label must start with the number.
            var previousNumber = int.Parse(lbCountdown.text.Substring(0, lbCountdown.text.IndexOf('s')));
            // Stops at 1; e.g. from 3 it shows 2, then 1, then ends.
            if (previousNumber <= 1)
            {
                break;
            }

            yield return wait;

            var countdownString = LocalizationManager.GetTranslation(KEY_AD_COUNTDOWN);
            var nextNumberString = (previousNumber - 1).ToString();
            lbCountdown.text = countdownString.Replace("%s", nextNumberString);
        }
    }
    #endregion
}
