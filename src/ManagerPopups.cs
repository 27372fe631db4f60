/*
 * Decides whether a pop-up appears at a given screen placement. It rolls random weights from that
 * placement's settings, then checks a countdown, the ads state, tutorial mode and each pop-up's
 * own conditions. Initialize builds the countdown's finish handler and starts the first count.
 * After that, each pop-up shown restarts the count with the regular interval. ShowPopupIfNeeded
 * writes typeToShow and auxTypeToShow, which CheckConditions and GetPopup read later, so a roll
 * must happen before either runs. Update drives the countdown every frame, and the pause and
 * resume hooks pass through to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using WELDALOR;
using Firebase.Crashlytics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

#pragma warning disable CS0618

public class ManagerPopups : WELDALOR.Singleton<ManagerPopups>, IManagerable
{
    /// <summary>
    /// Length of the first count that Initialize starts; the finish handler sets it back to 0.
    /// </summary>
    private float firstSessionTimer;
    private float firstTimer = 60f;
    /// <summary>
    /// Interval that StartChrono copies into popupTimer on every start; the finish handler may
    /// replace it with a themed random value.
    /// </summary>
    private float popupsRegularTimer = 120f;
       
    //public
    public bool blankScreen;
    
    public PopupsQuery.PopupType lastPopup;
    /// <summary>
    /// Stored by ShowPopupIfNeeded; read by CheckConditions and sent with the analytics event.
    /// </summary>
    public PopupsQuery.Placements lastPlacement;
    /// <summary>
    /// Set to active when a roll picked a pop-up but the countdown was still running.
    /// </summary>
    public TriggerType lastTriggerType = TriggerType.none;
    /// <summary>
    /// In the shown code only CheckRateUsConditions writes this, and CheckConditions reads it after
    /// the pop-up's own checks.
    /// </summary>
    public bool dontShowNow;
    public bool dontShowPopups;
    public bool CoppaDependency { get; set; }
    public float popupTimer { get; private set; }
    
    /// <summary>
    /// Rolls from 0 to 99, matched against the placement's probability thresholds.
    /// </summary>
    private int res;
    private int auxRes;
    private PopupsQuery.PopupType typeToShow;
    private PopupsQuery.PopupType auxTypeToShow;
    [Header("Debug")]
    [Tooltip("Show pop ups even when their conditions are not met")]
    public bool forceShowPopups = false;
    public Countdown chrono { get; private set; }
    private Action onChronoFinished;
    public bool initialized { get; set; }
    
    public enum TriggerType
    {
        none, 
        active,
        passive,
        no_pop_up,
    }
    /// <summary>
    /// Leaves a countdown that is already over, which Initialize keeps through its null check.
    /// </summary>
    public void Restart()
    {
        chrono = new Countdown { over = true };
        initialized = false;
    }

    public bool CanInitialize() => true;

    /// <summary>
    /// The boot calls this once the game can run it; the countdown is made here when Restart has
    /// not run.
    /// </summary>
    public void Initialize(Action onInitialize)
    {
        // A countdown made by Restart is kept; only a null one is replaced by a new one that is
        // already over.
        chrono = chrono ?? new Countdown { over = true };
        {
            bool readyToGo = true;
            // In tutorial mode the first count waits until session progress passes 0.01; otherwise
            // it starts at once.
            if (WELDALOR.GameManager.Instance.runInTutorialMode)
                readyToGo = IsTimerOver();
            else
                readyToGo = true;
            
            // Each finish leaves the chrono over, so the next placement may show a pop-up, and keeps
            // the current interval for the next count; a theme override then picks that interval at
            // random within 20% of popUpTime, for example 80 to 120 seconds for a popUpTime of 100.
            onChronoFinished = () =>
            {
                Debug.Log($"First Pop-up chrono finished!! {!ManagerAds.Instance.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common)}" + "\nshow = " + ManagerAds.Instance.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common));
                ManagerAds.Instance.ActivateInterstitial(ManagerAds.InterstitialAdUnit.Common);
                popupsRegularTimer = popupTimer;
                if (ReferencesManager.Instance.forever2Dcustomizations.theme != null && ReferencesManager.Instance.forever2Dcustomizations.theme.overwritePopUpTime)
                {
                    popupsRegularTimer = Random.Range(ReferencesManager.Instance.forever2Dcustomizations.theme.popUpTime * 0.8f, ReferencesManager.Instance.forever2Dcustomizations.theme.popUpTime * 1.2f);
                }
                firstSessionTimer = 0;
            };
                
            // When not ready, no count starts here, and a countdown created just above stays over.
            if (readyToGo)
                StartChrono(firstSessionTimer);

            initialized = true;
            Debug.Log("Finish Manager Popups");

            // Runs after initialized is set, so the caller sees the manager as ready.
            onInitialize?.Invoke();
        }
    }

    /// <summary>
    /// Each start sets popupTimer back to the regular interval; the finish handler runs when the
    /// time is out.
    /// </summary>
    private void StartChrono(float time)
    {
        popupTimer = popupsRegularTimer;
        chrono.Init(time, onChronoFinished);
    }

    private void Update()
    {
        // Null-conditional because Update can run before Restart or Initialize creates the
        // countdown.
        chrono?.CheckTime();
    }

    private bool IsTimerOver()
    {
        return GameManager.Instance.Progress.SesionPercent > 0.01f;
    }

    /// <summary>
    /// Starts a full regular interval; ShowPopup calls this after a pop-up is shown.
    /// </summary>
    public void RestartChrono()
    {
        popupTimer = popupsRegularTimer;
        popupsRegularTimer = popupTimer;
        StartChrono(popupTimer);
    }

    /// <summary>
    /// Returns true only on the plain path at the end; the aux-probability path may show a pop-up
    /// yet still returns false.
    /// </summary>
    public bool ShowPopupIfNeeded(PopupsQuery.Placements screen)
    {
        if (ManagerAds.Instance.HasRemoveAds())
            return false;

        // On an early return below, auxTypeToShow keeps the previous roll and typeToShow stays
        // none.
        auxTypeToShow = typeToShow;
        typeToShow = PopupsQuery.PopupType.none;

        // Nothing is shown on top of pop-ups that are already open.
        if (UINavigationManager.Instance.ActivePopups > 0)
            return false;

        lastPlacement = screen;
        PopupsQuery.Places places = GameManager.Instance.Popups.places.FirstOrDefault(x => x.name == screen);
        if (places == null)
            return false;

        // One of the placement's variants is chosen uniformly at random.
        PopupsQuery.Placement placement = places.popupPlacements[Random.Range(0, places.popupPlacements.Count)];

        res = Random.Range(0, 100);
        auxRes = Random.Range(0, 100);

        // The first weight whose probability is above the roll wins. For example, with thresholds
        // 30, 70 and 100, a roll of 45 picks the 70 entry.
        typeToShow = placement.popupWeights.Where(x => res < x.probability).FirstOrDefault().popupType;
        auxTypeToShow = placement.popupWeights.Where(x => auxRes < x.probability).FirstOrDefault().popupType;

        if (typeToShow == PopupsQuery.PopupType.none)
            return false;

        if (GameManager.Instance.Tutorial.IsPlayingTutorialMode)
            return false;

        // A hit while the count runs is only recorded as an active trigger.
        if (!chrono.over)
        {
            lastTriggerType = TriggerType.active;
            return false;
        }

        if (!GameManager.Instance.ReadyToPopup)
            return false;

        // In test mode the lose screen adds a handler to OnGameLose. That handler shows
        // BigExtraCreditsPopUp when its roll is 41 to 99, which is 59 chances in 100, and restarts
        // the count with secondsBeforePopUpAfterDeath.
        if ((screen == PopupsQuery.Placements.OnGameLose && Add2DGame.Instance.settings.testMode))
        {
            GameManager.Instance.OnGameLose += () =>
            {
                int randomValue = Random.Range(0, 100);

                if (randomValue > 40)
                {
                    UINavigationManager.Instance.ShowPopUp(UINavigationManager.Instance.PopUps.Find(x => x.name == "BigExtraCreditsPopUp"));
                }
                StartChrono(Add2DGame.Instance.settings.secondsBeforePopUpAfterDeath);
            };

            return false;
        }


        // A ready interstitial can replace the pop-up by starting a 5-second count.
        if (ManagerAds.Instance.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common) && CheckWasPreviousInterstitial(screen))
        {
            StartChrono(5f);
            return false;
        }

        // These three types are never shown from here.
        if (typeToShow == PopupsQuery.PopupType.FeatureBunble || typeToShow == PopupsQuery.PopupType.NOADS || typeToShow == PopupsQuery.PopupType.Unlock_All_Characters)
        {
            return false;
        }
        else if (placement.useAuxProbabilities == false)
        {
            // The plain path shows the rolled type directly; ShowPopup still runs CheckConditions.
            ShowPopup(typeToShow);
            return true;
        }
        else
        {
            popupTimer = popupsRegularTimer;

            PopupsQuery.PopupType preferedType;

            // Order of preference: the starter pack if it is unconsumed and session progress has
            // passed 0.01. Next is the rewarded modal, if the theme allows it, the theme's chosen
            // modal is not Regular and a rewarded video is available. Otherwise the rolled type is
            // used.
            if (!ManagerDAO.Instance.PlayerInfo.starterPackConsumed && IsTimerOver())
            {
                preferedType = PopupsQuery.PopupType.starter_pack;
            }
            else if (ReferencesManager.Instance.forever2Dcustomizations.theme != null 
                     && ReferencesManager.Instance.forever2Dcustomizations.theme.shouldBeAbleToShowRewardedPopUp
                     && ReferencesManager.Instance.forever2Dcustomizations.theme.modalConfigurations.theme.GetPopUp(ReferencesManager.Instance.forever2Dcustomizations.theme.popUpToShow).PopUpType != ThemeManager.PopUpsType.Regular
                     && ManagerAds.Instance.IsVideoRewardAvailable())
            {
                preferedType = PopupsQuery.PopupType.ModalRewarded;
            }
            else
            {
                preferedType = typeToShow;
            }

            // Test mode shows the preferred type with no analytics and no pre-check.
            if(Add2DGame.Instance.settings.testMode)
            {
                ShowPopup(preferedType);
            }
            else
            {
                ManagerAnalytics.Instance.FirePopUpTriggered(typeToShow, lastPlacement, lastTriggerType);
                PopupBehaviour preferedPopup = GetPopup(preferedType);
                // Falls back to the rolled type when the preferred one has no behaviour or fails
                // CheckConditions. CheckConditions then runs again inside ShowPopup, so its side
                // effects can happen twice.
                ShowPopup(preferedPopup != null && CheckConditions(preferedPopup) ? preferedType : typeToShow);
            }


            return false;
        }
    }

    /// <summary>
    /// The NavPopUp is looked up by type. A failed check marks the game ready to pop up again and
    /// shows nothing. Otherwise the behaviour is set up, the pop-up is shown and the count
    /// restarts.
    /// </summary>
    private void ShowPopup(PopupsQuery.PopupType type)
    {
        int index = UINavigationManager.Instance.PopUps.FindIndex(x => x.popupType == type);

        NavPopUp popupAux = UINavigationManager.Instance.PopUps[index];
        PopupBehaviour prefab = GameManager.Instance.Popups.GetPopupBehaviour(type);

        NavPopUp popup = popupAux;


        if (!CheckConditions(prefab))
        {
            GameManager.Instance.ReadyToPopup = true;
            return;
        }


        popup.popupType = type;
        PopupBehaviour instance = GameManager.Instance.Popups.GetPopupBehaviour(type);
        if (instance != null)
        {
            instance.Setup();

            UINavigationManager.Instance.ShowPopUp(popup);
            RestartChrono();
        }
    }

    private bool CheckConditions(PopupBehaviour popup)
    {

        // A Modal roll is resolved through the auxiliary roll.
        PopupsQuery.PopupType postponeType = typeToShow == PopupsQuery.PopupType.Modal ? auxTypeToShow : typeToShow;
        
        // When a postponed type exists, the action phase is present, a rewarded video is
        // available, and the game is not being played or the pop-up is one of the rewarded kinds,
        // postponeType becomes the rolled type. That happens for any matching placement or
        // OnButtonClick, unless the rolled type is ModalRewarded.
        if(postponeType != PopupsQuery.PopupType.none 
           && ActionPhaseLogic.Instance != null 
           && ManagerAds.Instance.IsVideoRewardAvailable() 
           && (!(GameManager.Instance.Progress.PlayingNow || GameManager.Instance.Progress.PlayingNowPowerUp) || popup.popupType == PopupsQuery.PopupType.ModalRewarded || popup.popupType == PopupsQuery.PopupType.StickersRewarded || popup.popupType == PopupsQuery.PopupType.CharacterRewarded || popup.popupType == PopupsQuery.PopupType.HabilityRewarded))
        {
            foreach (var queryItem in GameManager.Instance.Popups.places)
            {
                if ((lastPlacement == queryItem.name || lastPlacement == PopupsQuery.Placements.OnButtonClick) && typeToShow != PopupsQuery.PopupType.ModalRewarded)
                {
                    postponeType = typeToShow;
                    break;
                }
            }
        }


        // The flag is cleared before ShowPopup, so the CheckConditions call nested inside it does
        // not come back here. Returning false stops the caller from showing a second time.
        if (forceShowPopups)
        {
            forceShowPopups = false;
            ShowPopup(typeToShow);
            return false;
        }


        // The pop-up's own conditions; the rate-us one also sets dontShowNow, checked next.
        bool ownConditions = popup.popupType == PopupsQuery.PopupType.daily_reward ? CheckDailyRewardConditions(popup)
            : popup.popupType == PopupsQuery.PopupType.starter_pack ? CheckStarterPackConditions(popup)
            : popup.popupType != PopupsQuery.PopupType.rate_us || CheckRateUsConditions(popup);
        if (!ownConditions)
            return false;

        if (dontShowNow)
        {
            GameManager.Instance.ReadyToPopup = true;
            return false;
        }

        // If the rolled type is in this pop-up's postpone list, the stack is cleared and
        // postponeType's screen is shown instead. The delay then depends on the player's currency:
        // 51 credits gives the some-credits delay, and 50 gives the no-credits delay.
        if (popup.postponeOptions.IndexOf(typeToShow) != -1)
        {
            UINavigationManager.Instance.ForceUnstackAllPopups();
            NavPopUp postponedScreen = UINavigationManager.Instance.PopUps[UINavigationManager.Instance.PopUps.FindIndex(x => x.popupType == postponeType)];
            UINavigationManager.Instance.ShowPopUp(postponedScreen);

            StartChrono(ManagerDAO.Instance.PlayerInfo.totalCurrency > 50 ? 
                Add2DGame.Instance.settings.secondsBeforePopUpAfterSomeCredits : 
                Add2DGame.Instance.settings.secondsBeforePopUpAfterNoCredits);
            forceShowPopups = false;

            // Replaces that delay with a full regular interval.
            if (popup.dontLogTimerOnPostpone)
            {
                RestartChrono();
            }

            return false;
        }

        if (GameManager.Instance.BottomBarIsLocked)
        {
            return false; 
        }

        return true;
    }

    private bool CheckWasPreviousInterstitial(PopupsQuery.Placements screen)
    {
        return false;
    }

    /// <summary>
    /// Returns null when a Modal roll resolves to Modal again.
    /// </summary>
    public PopupBehaviour GetPopup(PopupsQuery.PopupType popupType)
    {
        // GetPopup returns null when both the main and the auxiliary roll are Modal.
        PopupsQuery.PopupType aux = popupType == PopupsQuery.PopupType.Modal ? auxTypeToShow : popupType;

        if (aux == PopupsQuery.PopupType.Modal)
            return null;

        NavPopUp popupAux = UINavigationManager.Instance.PopUps[UINavigationManager.Instance.PopUps.FindIndex(x => x.popupType == aux)];
        PopupBehaviour prefab = GameManager.Instance.Popups.GetPopupBehaviour(aux);

        return prefab;
    }

    private bool CheckDailyRewardConditions(PopupBehaviour popup)
    {
        // The daily reward is shown only while currency is below the pop-up's threshold.
        return ManagerDAO.Instance.PlayerInfo.totalCurrency < popup.creditsToPopup;
    }

    private bool CheckStarterPackConditions(PopupBehaviour popup)
    {
        if (CoppaDependency)
            return false;

        // Meters are cut to an int, so 0.9 meters driven still counts as none.
        return ManagerDAO.Instance.PlayerInfo.totalCurrency < popup.creditsToPopup ||
               (int)ManagerDAO.Instance.PlayerInfo.totalMetersDriven == 0;
    }

    public bool CheckRateUsConditions(PopupBehaviour popup)
    {
        // The pop-up's creditsToPopup is compared here with meters driven. Once RateUsClick stores
        // the key, this check stays false.
        bool check = PlayerPrefs.GetInt("RateUsPopup", 0) == 0 &&
                     (int)ManagerDAO.Instance.PlayerInfo.totalMetersDriven > popup.creditsToPopup;

        dontShowNow = !check;

        // On Android a passing check also marks the game ready to pop up again.
        if (check && UnityEngine.Device.Application.platform == RuntimePlatform.Android)
        {
            GameManager.Instance.ReadyToPopup = true;
        }

        return check;
    }

    public void RateUsClick()
    {
        // The flag is saved before the store page opens, so rate-us is not offered again.
        PlayerPrefs.SetInt("RateUsPopup", 1);
        PlayerPrefs.Save();
        Application.OpenURL(PlatformTools.RateAppUrl);
    }

    public void ApplicationPause()
    {
        chrono?.Pause();
    }

    public void ApplicationResume()
    {
        chrono?.Resume();
    }
}
