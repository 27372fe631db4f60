using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Challenge progress notice. FillInfo must be called before Show, because Show reads the stored ID
/// and type.
/// </summary>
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
    
    public bool showed { get; private set; }
    #region Private vars
    private ChallengeID _currentChallengeID;
    private ChallengeType _currentChallengeTYpe;

    private RectTransform rectTransform;
    private Vector2 startPosition;
    #endregion

    private void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        // The anchored position captured at Start is restored on every Show, which undoes any
        // movement since the last show.
        startPosition = rectTransform.anchoredPosition;
    }

    private void Unsubscribe()
    {
    }

    private void Subscribe()
    {
    }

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
        // Show is idempotent: a second call while shown does nothing, so Subscribe runs only once
        // per show.
        if (showed) return;

        showed = true;
        rectTransform.anchoredPosition = startPosition;

        switch (_currentChallengeID)
        {
            case ChallengeID.JummboSpawnEventCaught:
                lbTrial.text = " <b>" + _currentChallengeID.GetProgress() + "</b>  /  " + eChallengesDefinition.eChallenges[_currentChallengeID];
                header.SetActive(false);
                recordContainer.SetActive(false);
                break;

            case ChallengeID.OutOfLocalActivities:
                lbTrial.text = "<b><size=90%>" + _currentChallengeID.GetProgress() + "</size></b>  " + Loc.Get("str_ready");

                // Stored time is in milliseconds. Minutes are floored rather than wrapped, so
                // 125000 ms shows "02:05" and 3725000 ms shows "62:05".
                var ms = UserProfile.i.challengesData[ChallengeID.OutOfLocalActivities].time;
                var ts = TimeSpan.FromMilliseconds(ms);
                var timeFormatted = $"{Math.Floor(ts.TotalMinutes):00}:{ts.Seconds:00}";

                lbTrialTime.text = Loc.Get("str_fast_in") + "\n" + timeFormatted;

                header.SetActive(false);
                recordContainer.SetActive(true);
                break;
            
            case ChallengeID.IncreaseScoreFacility:
                lbTrial.text = " <b>" + _currentChallengeID.GetProgress() + "</b>  /  " + eChallengesDefinition.eChallenges[_currentChallengeID];
                header.SetActive(false);
                recordContainer.SetActive(false);
                break;
            
            case ChallengeID.UnblockTransporterFragment:
                FillTransporterChallenge();
                header.SetActive(true);
                recordContainer.SetActive(false);
                break;

            default:
                lbTrial.text = _currentChallengeID.GetProgress() + " / " + eChallengesDefinition.eChallenges[_currentChallengeID];
                header.SetActive(false);
                recordContainer.SetActive(false);
                break;
        }

        // A type with no case here leaves the icon as it was. In the transporter case, the sprite
        // set by FillTransporterChallenge is replaced by transporterSprite.
        switch (_currentChallengeTYpe)
        {
            case ChallengeType.Radar:
                challengeIcon.sprite = radarSprite;
                break;
            case ChallengeType.Destruction:
                challengeIcon.sprite = destructionSprite;
                break;
            case ChallengeType.Trial:
                challengeIcon.sprite = trialSprite;
                break;
            case ChallengeType.Transporter:
                challengeIcon.sprite = transporterSprite;
                break;
        }

        Subscribe();
    }

    public void Hide()
    {
        if (!showed) return;

        showed = false;

        Unsubscribe();
    }

    public void FillInfo(ChallengeID challengeID)
    {
        _currentChallengeID = challengeID;

        // The challenge type comes from the enum ordering: the IDs must stay grouped by type, with
        // MegaGetsScored and the SUBTOTAL markers as the boundaries.
        if (_currentChallengeID < ChallengeID.MegaGetsScored)
            _currentChallengeTYpe = ChallengeType.Radar;
        else if (_currentChallengeID < ChallengeID.SUBTOTAL_Trial)
            _currentChallengeTYpe = ChallengeType.Destruction;
        else if (_currentChallengeID < ChallengeID.SUBTOTAL_Transporter)
            _currentChallengeTYpe = ChallengeType.Trial;
        else
            _currentChallengeTYpe = ChallengeType.Transporter;
    }

    public void FillTransporterChallenge()
    {
        var blueprintsNeeded =
            ManagerConfig.GetInt(ManagerConfig.KeyConfig.transporterChallengeBlueprints);

        var cData = UserProfile.GetCurrentTransporterCData();
        // When exactly one blueprint is still missing, the required car's icon is shown instead of
        // the generic transporter sprite.
        if (cData is not null && cData.blueprintCounter == blueprintsNeeded - 1)
        {
            var carRequiredID = cData.blueprintRequired;
            var carZState = UserProfile.i.carData[carRequiredID];
            var carBigIcon = CarManager.GetCar(carZState.carID).carBigIcon;
            challengeIcon.sprite = carBigIcon;
            return;
        }

        challengeIcon.sprite = transporterSprite;
    }

    public void ClickEntryButton()
    {
        MainMenuUiManager.i.OnTapChallengeMenuButton();
    }

    private void InterstitialRequestFailedCallback(ManagerAds.InterstitialAdUnit adUnit)
    {
        ClickEntryCallback();
        // Unsubscribes itself, so a single failed request triggers the callback only once.
        GameController.i.managerAds.actionInterstitialRequestFailed -= InterstitialRequestFailedCallback;
    }
    
    private void ClickEntryCallback()
    {
        // Guarded by showed, so the badge click runs at most once until the next Show.
        if (!showed) return;

        showed = false;

        this.enabled = false;

        MainMenuUiManager.i.bubbleMatch.ClickedBadge();
    }
}
