/*
 * In-game entry point for a challenge. FillInfo stores the challenge and its type, then Show fills
 * the labels and icon from that challenge's saved score and timer and subscribes to failed
 * interstitial requests. The showed flag keeps Show and Hide from repeating. A click, or a failed
 * interstitial request, disables this component and starts the matching ChallengeInGameManager.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIChallengeToast : MonoBehaviour
{
    public Canvas canvas;
    public GraphicRaycaster graphicRaycaster;

    public Image challengeIcon;
    public TextMeshProUGUI lbTrial;
    public TextMeshProUGUI lbTrialTime;

    public Sprite radarSprite;
    public Sprite destructionSprite;
    public Sprite trialSprite;
    public Sprite transporterSprite;

    public GameObject recordContainer;
    public GameObject header;
    
    /// <summary>
    /// True from Show until Hide, disable or a click; Show does nothing while it is set.
    /// </summary>
    public bool showed { get; private set; }
    #region Private vars
    private ChallengeID _currentChallengeID;
    private ChallengeType _currentChallengeTYpe;

    private RectTransform rectTransform;
    /// <summary>
    /// Anchored position captured at Start; each Show moves the toast back there.
    /// </summary>
    private Vector2 startPosition;
    #endregion

    private void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        startPosition = rectTransform.anchoredPosition;
    }

    private void Unsubscribe()
    {
        Managers.Instance.managerAds.actionInterstitialRequestFailed -= InterstitialRequestFailedCallback;
    }

    private void Subscribe()
    {
        Managers.Instance.managerAds.actionInterstitialRequestFailed += InterstitialRequestFailedCallback;
    }

    /// <summary>
    /// Only a shown toast holds the subscription, so only then is it removed.
    /// </summary>
    void OnDisable()
    {
        if (showed)
        {
            Unsubscribe();
            showed = false;
        }
    }

    public void Show()
    {
        if (showed) return;

        showed = true;
        rectTransform.anchoredPosition = startPosition;

        // Score and timer come from the challenge's saved data; e.g. score 12 with timer 30 shows
        // "12 / 30" in the default case.
        switch (_currentChallengeID)
        {
            case ChallengeID.JummboSpawnEventCaught:
                lbTrial.text = " <b>" + ManagerChallenges.Instance.GetChallenge(_currentChallengeID).challengePersistentData.challengeInfoDAO.score + "</b>  /  " + ManagerChallenges.Instance.GetChallenge(_currentChallengeID).timer;
                header.SetActive(false);
                recordContainer.SetActive(false);
                break;

            case ChallengeID.OutOfLocalActivities:
                lbTrial.text = "<b><size=90%>" + ManagerChallenges.Instance.GetChallenge(_currentChallengeID).challengePersistentData.challengeInfoDAO.score + "</size></b>  " + LocalizationManager.GetTranslation("str_ready");

                // The best time is in seconds. Minutes are floored rather than wrapped, so
                // 125 s shows "02:05" and 3725 s shows "62:05".
                var ms = ManagerChallenges.Instance.GetChallenge(ChallengeID.OutOfLocalActivities).challengePersistentData.challengeInfoDAO.score * 1000f;
                var ts = TimeSpan.FromMilliseconds(ms);
                var timeFormatted = $"{Math.Floor(ts.TotalMinutes):00}:{ts.Seconds:00}";

                lbTrialTime.text = LocalizationManager.GetTranslation("str_fast_in") + "\n" + timeFormatted;

                header.SetActive(false);
                recordContainer.SetActive(true);
                break;
            
            case ChallengeID.IncreaseScoreFacility:
                lbTrial.text = " <b>" + ManagerChallenges.Instance.GetChallenge(_currentChallengeID).challengePersistentData.challengeInfoDAO.score + "</b>  /  " + ManagerChallenges.Instance.GetChallenge(_currentChallengeID).timer;
                header.SetActive(false);
                recordContainer.SetActive(false);
                break;
            
            // Transporter challenge picks its own icon, though the type switch below still
            // replaces it when the type has a case there.
            case ChallengeID.UnblockTransporterFragment:
                FillTransporterChallenge();
                header.SetActive(true);
                recordContainer.SetActive(false);
                break;

            default:
                lbTrial.text = ManagerChallenges.Instance.GetChallenge(_currentChallengeID).challengePersistentData.challengeInfoDAO.score + " / " + ManagerChallenges.Instance.GetChallenge(_currentChallengeID).timer;
                header.SetActive(false);
                recordContainer.SetActive(false);
                break;
        }

        // A type with no case here leaves the icon as it was.
        switch (_currentChallengeTYpe)
        {
            case ChallengeType.radar:
                challengeIcon.sprite = radarSprite;
                break;
            case ChallengeType.destruction:
                challengeIcon.sprite = destructionSprite;
                break;
            case ChallengeType.trial:
                challengeIcon.sprite = trialSprite;
                break;
        }

        // Subscribes last, after the content is set.
        Subscribe();
    }

    public void Hide()
    {
        if (!showed) return;

        showed = false;

        Unsubscribe();
    }

    /// <summary>
    /// Must run before Show, which reads both stored values.
    /// </summary>
    public void FillInfo(ChallengeID challengeID)
    {
        _currentChallengeID = challengeID;

        // The challenge type is the challenge table's.
        _currentChallengeTYpe = ManagerChallenges.Instance.GetChallenge(_currentChallengeID).Type;
    }

    /// <summary>
    /// Shows the reward car's thumbnail when the player owns all but one of its blueprints, e.g. 4
    /// of 5; otherwise the transporter sprite.
    /// </summary>
    public void FillTransporterChallenge()
    {
        // The transporter challenge's car and its blueprints.
        var cData = ManagerChallenges.Instance.GetChallenge(_currentChallengeID);
        var blueprintsNeeded = ManagerBlueprint.Instance.GetBlueprintsInfoByCarID(cData.CarReward).Length;

        if (cData is not null && ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(cData.CarReward) == blueprintsNeeded - 1)
        {
            var carBigIcon = ManagerCarInfo.Instance.GetCarInfoByCarID(cData.CarReward).thumbnail;
            challengeIcon.sprite = carBigIcon;
            return;
        }

        challengeIcon.sprite = transporterSprite;
    }

    public void ClickEntryButton()
    {
        ClickEntryCallback();
    }

    /// <summary>
    /// A failed interstitial request counts as a click on the entry, and the handler removes itself
    /// so it fires once.
    /// </summary>
    private void InterstitialRequestFailedCallback(ManagerAds.InterstitialAdUnit adUnit)
    {
        ClickEntryCallback();
        Managers.Instance.managerAds.actionInterstitialRequestFailed -= InterstitialRequestFailedCallback;
    }
    
    /// <summary>
    /// Acts once per show: it clears showed, disables this component and calls InitClick on the
    /// first ChallengeInGameManager whose ID matches.
    /// </summary>
    private void ClickEntryCallback()
    {
        if (!showed) return;

        showed = false;

        this.enabled = false;

        // The challenge of this entry point is taken.
        Array.Find(FindObjectsOfType<ChallengeInGameManager>(), challenge => challenge.challengeID == _currentChallengeID).InitClick();
    }
}
