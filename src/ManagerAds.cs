using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Galdara.Ads;
using DG.Tweening;
using WELDALOR;
using UnityEngine;
using UnityEngine.UI;

public class ManagerAds : Singleton<ManagerAds>, IManagerable
{
	/// <summary>
	/// The integer values of these enums may be built into ad unit keys, so existing values should
	/// keep their numbers.
	/// </summary>
	public enum InterstitialAdUnit
	{
		Common = 0,

		Countdown = 1,

		Unit2 = 2
	}

	public enum RewardedAdUnit
	{
		Common = 0
	}

	public enum BannerAdUnit
	{
		Common = 0
	}

	/// <summary>
	/// Queued record of an interstitial request failure: the handler to invoke, the reason, and the
	/// unit it concerns, kept together so the event can be replayed unchanged.
	/// </summary>
	public class InterstitialRequestFailedEventData
	{
		public Action<InterstitialAdUnit> eventToLaunch;

		public AdRequestFailReason reason;

		public InterstitialAdUnit adUnit;
	}

	/// <summary>
	/// Queued record of a rewarded request failure, replayed later with its original reason and
	/// unit.
	/// </summary>
	public class RewardedRequestFailedEventData
	{
		public Action<RewardedAdUnit> eventToLaunch;

		public AdRequestFailReason reason;

		public RewardedAdUnit adUnit;
	}

	/// <summary>
	/// Queued record of a rewarded-ready event; it carries no reason because readiness is not a
	/// failure.
	/// </summary>
	public class RewardedReadyEventData
	{
		public Action<RewardedAdUnit> eventToLaunch;

		public RewardedAdUnit adUnit;
	}

	/// <summary>
	/// Queued record of a banner request failure, replayed later with its original reason and unit.
	/// </summary>
	public class BannerRequestFailedEventData
	{
		public Action<BannerAdUnit> eventToLaunch;

		public AdRequestFailReason reason;

		public BannerAdUnit adUnit;
	}

	private static Dictionary<string, string> BugsnagReport;

	public static Action OnActionPhaseInterstitialReady;

	/// <summary>
	/// Each pending flag marks a static event that could not be raised yet and must be raised
	/// later; the flag and its event are paired by name.
	/// </summary>
	private bool pendingOnActionPhaseInterstitialReady;

	public static Action OnActionPhaseInterstitialCancelled;

	private bool pendingOnActionPhaseInterstitialCancelled;

	public static Action<bool> OnIncentivizedChangedState;

	private bool pendingOnIncentivizedChangedState;

	/// <summary>
	/// Holds the bool argument for OnIncentivizedChangedState while
	/// pendingOnIncentivizedChangedState is set, so the deferred event can be raised with the value
	/// it was created with.
	/// </summary>
	private bool pendingOnIncentivizedChangedStateArg;

	public AdCountdown lifeguardCountdown;

	private const float LIFEGUARD_TIMER = 2f;

	private bool paused;

	private bool pendingOnInitialize;

	private Action pendingActionOnInitialize;

	/// <summary>
	/// Ad unit keys recorded for activation later.
	/// </summary>
	private List<string> pendingActivations;

	private bool garageInterstitialShowed;

	public List<AdCountdown> countdownList;

	public AdCountdown interstitialFirstTimeCountdown;

	public AdCountdown interstitialStartGameCountdown;

	public AdCountdown interstitial321Countdown;

	public AdCountdown interstitialGenericTimerCountdown;

	private bool interstitialStartGameStarted;

	/// <summary>
	/// Accumulates elapsed time between countdown updates, compared against
	/// UPDATE_INTERVAL_COUNTDOWNS.
	/// </summary>
	private float updateTimeCountdowns;

	/// <summary>
	/// Countdowns are advanced in steps of this interval rather than every frame.
	/// </summary>
	private const float UPDATE_INTERVAL_COUNTDOWNS = 1f;

	public AdCountdown incentivizedCountdown;

	/// <summary>
	/// The interstitial placement last attempted; it is kept apart from lastShowedInstertitial
	/// because an attempt may not result in a shown ad.
	/// </summary>
	private Network_Analytic_Placement triedInsterstitial;

	private Network_Analytic_Placement lastShowedInstertitial;

	/// <summary>
	/// Time scale stored before play is paused for an ad, so the same value can be restored
	/// afterwards.
	/// </summary>
	private float savedTimeScale;

	private bool realInitialized;

	private bool lifeguardActive;

	private bool ResetCountdowns;

	private bool initializationBusy;

	private bool adsEnabled;

	private bool useFakeAds;

	/// <summary>
	/// Static, so it applies to every instance.
	/// </summary>
	private static bool DISABLE_ADS;

	private bool lastRewardedReadyState;

	private bool last321ReadyState;

	public static Action<InterstitialAdUnit> OnInterstitialRequestFailed;

	public event Action<InterstitialAdUnit> InterstitialRequestFailed { add { OnInterstitialRequestFailed += value; } remove { OnInterstitialRequestFailed -= value; } }

	public event Action<InterstitialAdUnit> actionInterstitialRequestFailed { add { OnInterstitialRequestFailed += value; } remove { OnInterstitialRequestFailed -= value; } }

	public static Action OnInterstitialShowSuccess;

	public static Action OnInterstitialClosed;

	public static Action<RewardedAdUnit> OnRewardedRequestFailed;

	public static Action<RewardedAdUnit> OnRewardedReady;

	public static Action OnRewardedShowSuccess;

	public static Action OnRewardedClosed;

	public static Action OnRewardedEarned;

	public static Action<BannerAdUnit> OnBannerRequestFailed;

	public static Action OnBannerShowSuccess;

	/// <summary>
	/// Static, so the set of active banners is shared across all instances.
	/// </summary>
	private static List<BannerAdUnit> activeBanners;

	/// <summary>
	/// Character used to join or split ad unit keys.
	/// </summary>
	private static char SEPARATOR;

	/// <summary>
	/// Lookup table from ad unit keys to AdMob IDs, filled by BuildLookUpDictionary.
	/// </summary>
	private static Dictionary<string, string> AdMobIDs;

	/// <summary>
	/// One queue per deferred event type, so each kind of event is replayed with its own payload
	/// type.
	/// </summary>
	private CustomQueue<InterstitialRequestFailedEventData> pendingInterstitialRequestFailedQueue;

	private CustomQueue<RewardedRequestFailedEventData> pendingRewardedRequestFailedQueue;

	private CustomQueue<RewardedReadyEventData> pendingRewardedReadyQueue;

	private CustomQueue<BannerRequestFailedEventData> pendingBannerRequestFailedQueue;

	/// <summary>
	/// Actions waiting to run against the ad layer.
	/// </summary>
	private CustomQueue<Action> pendingAdQueue;

	/// <summary>
	/// Ad unit keys whose ad has loaded and has not been shown or failed since.
	/// </summary>
	private static HashSet<string> readyAdUnits = new HashSet<string>();

	public bool isShowingInterstitial { get; private set; }

	public void MarkInterstitialAsOpen(bool open)
	{
		isShowingInterstitial = open;
	}

	/// <summary>
	/// Adds the handler to the static action of that name.
	/// </summary>
	public void AddActionToAction(string actionName, Action action)
	{
		if (actionName == "InterstitialPhaseCancelled")
			OnActionPhaseInterstitialCancelled += action;
	}

	public bool IsInterstitialReady(InterstitialAdUnit adUnitID)
	{
		return readyAdUnits.Contains(AdUnitKey(adUnitID));
	}

	public string Name()
	{
		return null;
	}

	public Dictionary<string, string> ReportLink()
	{
		return null;
	}

	public static Dictionary<string, string> BugsnagReportRef()
	{
		return null;
	}

	public int pauseTimes { get; private set; }

	public int failChallengeTimes { get; private set; }

	public bool CoppaDependency { get; set; }

	public bool initialized { get; set; }

	private void OnApplicationPause(bool isPaused)
	{
	}

	public void CancelActionPhaseInterstitial()
	{
	}

	public void ResetChallengeCounter()
	{
	}

	private void InitCountdowns()
	{
	}

	private bool IsChallengeEndInterstitialAvailable()
	{
		return false;
	}

	private bool IsChallengeStartInterstitialAvailable()
	{
		return false;
	}

	private bool IsGarageInterstitialAvailable()
	{
		return false;
	}

	private bool IsPauseInterstitialAvailable()
	{
		return false;
	}

	private bool IsRetryTrialInterstitialAvailable()
	{
		return false;
	}

	private bool IsStartActionPhaseInterstitialAvailable()
	{
		return false;
	}

	private void RestartInterstitialGenericCountdown()
	{
	}

	private void OnInterstitialFirstCountdownOver()
	{
	}

	private void OnInterstitialStartGameCountdownOver()
	{
	}

	private void OnIncentivizedCountdownOver()
	{
	}

	private void CheckRewardedState()
	{
	}

	private void Check321State()
	{
	}

	private void InterstitialClosed(Network_Analytic_Placement placement)
	{
	}

	private void On321CountdownOver()
	{
	}

	private void OnInterstitialGenericCountdownOver()
	{
	}

	private void RestartInGameCountdown()
	{
	}

	private void OnPurchaseDone(StoreItem item, bool IsCurrentPurchase)
	{
	}

	private void OnRemoteConfigFileRead()
	{
	}

	private void OnSceneWasLoaded(Scenes scene)
	{
	}

	private void OnGameStateChanged(ActionPhaseLogic.GameState gameState)
	{
	}

	public Network_Analytic_Placement GetTriedInsterstitial()
	{
		return default(Network_Analytic_Placement);
	}

	public void ResetTriedInterstitial()
	{
	}

	public Network_Analytic_Placement GetLastShowedInstertitial()
	{
		return default(Network_Analytic_Placement);
	}

	public void NotifyHasRemovedAds()
	{
		ManagerDAO.Instance.PlayerInfo.hasRemoveAds = true;
		ManagerDAO.Instance.SavePlayerInfo();
	}

	public bool HasRemoveAds()
	{
		return ManagerDAO.Instance.PlayerInfo.hasRemoveAds;
	}

	private void RestoreTimeScale()
	{
	}

	private void CheckLifeguardAd()
	{
	}

	public void TriggerPauseInterstitial()
	{
	}

	public void TriggerRetryTrialInterstitial()
	{
	}

	public void TriggerStartActionPhaseInterstitial()
	{
	}

	public void TriggerGarageInterstitial()
	{
	}

	public void TriggerChallengeStartInterstitial()
	{
	}

	public void TriggerChallengeEndInterstitial()
	{
	}

	public void Trigger321Interstitial()
	{
	}

	public void TriggerRewarded()
	{
	}

	public bool IsVideoRewardAvailable()
	{
		return false;
	}

	public bool Is321Available()
	{
		return false;
	}

	private void WaitForAd(bool incentivized = false)
	{
	}

	private void OnAdClosed()
	{
	}

	public bool DidTimeOut()
	{
		return false;
	}

	public void Restart()
	{
	}

	public bool CanInitialize()
	{
		return true;
	}

	public void Initialize(Action onInitialize)
	{
		onInitialize?.Invoke();
	}

	private void InternetChangeState(bool hasInternet)
	{
	}

	private void LogicAdsReadyCallback(bool initializationSuccess = true)
	{
	}

	private void ActivatePendingAds()
	{
	}

	private void OnGameLoaded()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	public BannerVeil GetBannerVeil()
	{
		return BannerVeil.instance;
	}

	public void ApplicationPause()
	{
	}

	public void ApplicationResume()
	{
	}

	private void Update()
	{
	}

	public void ActivateInterstitial(InterstitialAdUnit adUnitID)
	{
	}

	public void DeactivateInterstitial(InterstitialAdUnit adUnitID)
	{
	}

	private void ShowInterstitial(InterstitialAdUnit adUnitID, Network_Analytic_Placement analyticPlacement)
	{
	}

	private static void InterstitialRequestFailedCallback(AdRequestFailReason error, string adUnitKey)
	{
		readyAdUnits.Remove(adUnitKey);
	}

	private static void InterstitialShowSuccessCallback()
	{
	}

	private static void InterstitialClosedCallback()
	{
		readyAdUnits.RemoveWhere(key => GetAdUnitType(key) == nameof(InterstitialAdUnit));
	}

	private static void InterstitialReadyCallback(string adUnitKey)
	{
		readyAdUnits.Add(adUnitKey);
	}

	public void ActivateRewarded(RewardedAdUnit adUnitID)
	{
	}

	public void DeactivateRewarded(RewardedAdUnit adUnitID)
	{
	}

	private void ShowRewarded(RewardedAdUnit adUnitID)
	{
	}

	private static void RewardedRequestFailedCallback(AdRequestFailReason error, string adUnitKey)
	{
	}

	private static void RewardedReadyCallback(string adUnitKey)
	{
	}

	private static void RewardedShowSuccessCallback()
	{
	}

	private static void RewardedClosedCallback()
	{
	}

	private static void RewardEarnedCallback()
	{
	}

	public void ActivateBanner(BannerAdUnit adUnitID)
	{
	}

	public void DeactivateBanner(BannerAdUnit adUnitID)
	{
	}

	public void ShowBanner(BannerAdUnit adUnitID)
	{
	}

	private static void BannerRequestFailedCallback(AdRequestFailReason error, string adUnitKey)
	{
	}

	private static void BannerShowSuccessCallback()
	{
	}

	public static string AdUnitKey(InterstitialAdUnit adUnit)
	{
		return nameof(InterstitialAdUnit) + SEPARATOR + (int)adUnit;
	}

	public static string AdUnitKey(RewardedAdUnit adUnit)
	{
		return nameof(RewardedAdUnit) + SEPARATOR + (int)adUnit;
	}

	public static string AdUnitKey(BannerAdUnit adUnit)
	{
		return nameof(BannerAdUnit) + SEPARATOR + (int)adUnit;
	}

	public static string GetAdUnitType(string adUnitKey)
	{
		return adUnitKey.Split(SEPARATOR)[0];
	}

	private static void BuildLookUpDictionary()
	{
	}

	public static string AdUnitKeyNative(InterstitialAdUnit adUnit)
	{
		return null;
	}

	public static string AdUnitKeyNative(RewardedAdUnit adUnit)
	{
		return null;
	}

	public static string AdUnitKeyNative(BannerAdUnit adUnit)
	{
		return null;
	}

	public static string GetAdMobID(string lookUpKey)
	{
		return null;
	}

	static ManagerAds()
	{
		SEPARATOR = '_';
	}
}
