/*
 * Connects game events to the ad layer in WELDALOR.Ads.LogicAds and decides when each
 * interstitial, rewarded video and banner may be shown. Initialize creates the cooldown timers and
 * hands LogicAds three sets of callbacks. Once LogicAds reports it is ready, the boot continues.
 * Update passes every frame to LogicAds and checks the timers once per second. Each Trigger method
 * shows an ad only if its placement passes a chain of checks: ad layer ready, placement enabled
 * remotely, no remove-ads purchase, no interstitial open, timers over, ad loaded. The static
 * callbacks update the shared ready set, the time scale and the timers, then raise the static
 * actions. Ad units are named by string keys built from the enum's type and number.
 */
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
	/// Each value becomes the number in a unit key, so Countdown gives "InterstitialAdUnit_1". The
	/// callbacks cast that number back to this enum, so values and keys must stay in step.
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
	/// Holds a failed interstitial request's unit and reason together with the handler meant to
	/// receive them.
	/// </summary>
	public class InterstitialRequestFailedEventData
	{
		public Action<InterstitialAdUnit> eventToLaunch;

		public AdRequestFailReason reason;

		public InterstitialAdUnit adUnit;
	}

	public class RewardedRequestFailedEventData
	{
		public Action<RewardedAdUnit> eventToLaunch;

		public AdRequestFailReason reason;

		public RewardedAdUnit adUnit;
	}

	public class RewardedReadyEventData
	{
		public Action<RewardedAdUnit> eventToLaunch;

		public RewardedAdUnit adUnit;
	}

	public class BannerRequestFailedEventData
	{
		public Action<BannerAdUnit> eventToLaunch;

		public AdRequestFailReason reason;

		public BannerAdUnit adUnit;
	}

	private static Dictionary<string, string> BugsnagReport;

	public static Action OnActionPhaseInterstitialReady;

	private bool pendingOnActionPhaseInterstitialReady;

	public static Action OnActionPhaseInterstitialCancelled;

	private bool pendingOnActionPhaseInterstitialCancelled;

	public static Action<bool> OnIncentivizedChangedState;

	private bool pendingOnIncentivizedChangedState;

	private bool pendingOnIncentivizedChangedStateArg;

	public AdCountdown lifeguardCountdown;

	private const float LIFEGUARD_TIMER = 2f;

	private bool paused;

	private bool pendingOnInitialize;

	private Action pendingActionOnInitialize;

	private List<string> pendingActivations;

	private bool garageInterstitialShowed;

	public List<AdCountdown> countdownList;

	public AdCountdown interstitialFirstTimeCountdown;

	public AdCountdown interstitialStartGameCountdown;

	public AdCountdown interstitial321Countdown;

	public AdCountdown interstitialGenericTimerCountdown;

	private bool interstitialStartGameStarted;

	/// <summary>
	/// Counts unscaled seconds, so the once-per-second timer check keeps running while
	/// Time.timeScale is 0.
	/// </summary>
	private float updateTimeCountdowns;

	private const float UPDATE_INTERVAL_COUNTDOWNS = 1f;

	public AdCountdown incentivizedCountdown;

	/// <summary>
	/// The placement of the latest ShowInterstitial call. It is used for the show analytics and
	/// decides which counter InterstitialClosed resets. It stays set until ResetTriedInterstitial.
	/// </summary>
	private Network_Analytic_Placement triedInsterstitial;

	private Network_Analytic_Placement lastShowedInstertitial;

	/// <summary>
	/// Written just before every show, and at Initialize. It is copied back into Time.timeScale
	/// when an interstitial or rewarded video closes.
	/// </summary>
	private float savedTimeScale;

	/// <summary>
	/// Set only when LogicAds reports success, whereas initialized turns true on failure too. Every
	/// availability check requires this flag, so a failed start shows no interstitial or rewarded
	/// video.
	/// </summary>
	private bool realInitialized;

	private bool lifeguardActive;

	private bool ResetCountdowns;

	/// <summary>
	/// True from Initialize until the ready callback, so Update already drives LogicAds before
	/// initialized is set.
	/// </summary>
	private bool initializationBusy;

	private bool adsEnabled;

	[SerializeField]
	private bool useFakeAds;

	/// <summary>
	/// The remote settings of the ads (timers, placements), the defaults the game ships.
	/// </summary>
	public RemoteParamsIF remoteParams = new RemoteParamsIF();

	/// <summary>
	/// Set by the ad sources: a source has loaded, or too few sources are left.
	/// </summary>
	public bool shouldReadjust;

	public bool inCriticalState;

	/// <summary>
	/// Starts true and is passed to LogicAds.Update each frame; TimeManager's internet event keeps
	/// it current.
	/// </summary>
	private bool hasInternet = true;

	private static bool DISABLE_ADS;

	/// <summary>
	/// The rewarded availability last reported; it starts false, so the first time the video
	/// becomes available, listeners get true.
	/// </summary>
	private bool lastRewardedReadyState;

	private bool last321ReadyState;

	public static Action<InterstitialAdUnit> OnInterstitialRequestFailed;

	/// <summary>
	/// Both event wrappers add to the same static delegate, so a handler subscribed through both
	/// runs twice per failure.
	/// </summary>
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
	/// Banners activated and not yet deactivated; ActivateBanner checks it so the same unit is not
	/// activated twice.
	/// </summary>
	private static List<BannerAdUnit> activeBanners;

	/// <summary>
	/// Set to '_' in the static constructor. No enum type name contains an underscore, so splitting
	/// a key gives the type at index 0 and the number at index 1.
	/// </summary>
	private static char SEPARATOR;

	private static Dictionary<string, string> AdMobIDs;

	private CustomQueue<InterstitialRequestFailedEventData> pendingInterstitialRequestFailedQueue;

	private CustomQueue<RewardedRequestFailedEventData> pendingRewardedRequestFailedQueue;

	private CustomQueue<RewardedReadyEventData> pendingRewardedReadyQueue;

	private CustomQueue<BannerRequestFailedEventData> pendingBannerRequestFailedQueue;

	private CustomQueue<Action> pendingAdQueue;

	/// <summary>
	/// Ad unit keys whose ad has loaded and has not been shown or failed since.
	/// </summary>
	private static HashSet<string> readyAdUnits = new HashSet<string>();

	/// <summary>
	/// True from an interstitial's show-success callback until its close callback. While it is
	/// true, IsInterstitialAvailable refuses every placement.
	/// </summary>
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
		// Only this name is recognised; any other name is ignored without notice. Each call adds
		// the handler again, so two calls make it run twice.
		if (actionName == "InterstitialPhaseCancelled")
			OnActionPhaseInterstitialCancelled += action;
	}

	/// <summary>
	/// Looks the unit up in readyAdUnits. InterstitialReadyCallback adds to that set; a failed
	/// request, a close or a deactivation removes from it.
	/// </summary>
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

	/// <summary>
	/// Counts TriggerPauseInterstitial calls since the last pause interstitial closed.
	/// </summary>
	public int pauseTimes { get; private set; }

	public int failChallengeTimes { get; private set; }

	public bool CoppaDependency { get; set; }

	/// <summary>
	/// True once LogicAds has answered, whether it succeeded or not.
	/// </summary>
	public bool initialized { get; set; }

	private void OnApplicationPause(bool isPaused)
	{
	}

	public void CancelActionPhaseInterstitial()
	{
		OnActionPhaseInterstitialCancelled?.Invoke();
	}

	public void ResetChallengeCounter()
	{
		failChallengeTimes = 0;
	}

	/// <summary>
	/// The first interstitial waits interstitial_first_time from the start; after each shown one the
	/// generic timer waits interstitial_generic_timer. A rewarded video's cooldown starts when one is
	/// earned, so the first one is there at once.
	/// </summary>
	private void InitCountdowns()
	{
		// The callback activates the Common interstitial, so no interstitial is requested until
		// this first wait ends.
		interstitialFirstTimeCountdown = new AdCountdown();
		interstitialFirstTimeCountdown.Init(remoteParams.interstitial_first_time, OnInterstitialFirstCountdownOver);
		// These four get their times later: generic on each interstitial close, start-game on the
		// first play, incentivized on each reward earned.
		interstitialGenericTimerCountdown = new AdCountdown();
		interstitialStartGameCountdown = new AdCountdown();
		interstitial321Countdown = new AdCountdown();
		incentivizedCountdown = new AdCountdown();
		// Update checks every countdown in this list, and ApplicationPause and ApplicationResume
		// freeze and unfreeze each one. A countdown left out would do neither.
		countdownList = new List<AdCountdown> { interstitialFirstTimeCountdown, interstitialGenericTimerCountdown, interstitialStartGameCountdown, interstitial321Countdown, incentivizedCountdown };
	}

	private bool IsInterstitialAvailable(bool placementEnabled)
	{
		// Every condition must hold. For example, if a pause interstitial closed less than
		// interstitial_generic_timer seconds ago, the generic countdown is not over and every
		// placement is refused.
		return realInitialized && placementEnabled && !HasRemoveAds() && !isShowingInterstitial
			&& interstitialFirstTimeCountdown.over && interstitialGenericTimerCountdown.over
			&& IsInterstitialReady(InterstitialAdUnit.Common);
	}

	private bool IsChallengeEndInterstitialAvailable()
	{
		return IsInterstitialAvailable(remoteParams.weldalor_i_challenge_end);
	}

	private bool IsChallengeStartInterstitialAvailable()
	{
		return IsInterstitialAvailable(remoteParams.weldalor_i_challenge_start);
	}

	private bool IsGarageInterstitialAvailable()
	{
		// garageInterstitialShowed is set when a garage interstitial closes and nothing here
		// clears it, so the garage placement shows at most once while this object lives.
		return !garageInterstitialShowed && IsInterstitialAvailable(remoteParams.weldalor_i_garage);
	}

	private bool IsPauseInterstitialAvailable()
	{
		// With interstitial_pause_times at 3, the third pause is the first eligible one. The
		// counter resets only when a pause interstitial closes, so if no ad was ready, the fourth
		// pause tries again.
		return pauseTimes >= remoteParams.interstitial_pause_times && IsInterstitialAvailable(remoteParams.weldalor_i_pause);
	}

	private bool IsRetryTrialInterstitialAvailable()
	{
		return failChallengeTimes >= remoteParams.interstitial_fail_number && IsInterstitialAvailable(remoteParams.weldalor_i_challenge_fail_retry);
	}

	private bool IsStartActionPhaseInterstitialAvailable()
	{
		// Needs the in-game start timer, which OnGameStateChanged starts on the first non-paused
		// state, to have run out.
		return interstitialStartGameStarted && interstitialStartGameCountdown.over && IsInterstitialAvailable(remoteParams.weldalor_i_in_game_start);
	}

	private void RestartInterstitialGenericCountdown()
	{
		interstitialGenericTimerCountdown.Init(remoteParams.interstitial_generic_timer, OnInterstitialGenericCountdownOver);
	}

	private void OnInterstitialFirstCountdownOver()
	{
		// This is the only place the Common interstitial is activated.
		ActivateInterstitial(InterstitialAdUnit.Common);
	}

	private void OnInterstitialStartGameCountdownOver()
	{
	}

	private void OnIncentivizedCountdownOver()
	{
		CheckRewardedState();
	}

	/// <summary>
	/// Raises OnIncentivizedChangedState when the rewarded video's availability changes.
	/// </summary>
	private void CheckRewardedState()
	{
		// Listeners hear only changes. available going false, true, true raises the action once,
		// with true.
		bool available = IsVideoRewardAvailable();
		if (available == lastRewardedReadyState)
			return;
		lastRewardedReadyState = available;
		OnIncentivizedChangedState?.Invoke(available);
	}

	private void Check321State()
	{
		// Only a change to available raises Ready. A change back to unavailable is recorded
		// silently, so the next change to available raises it again.
		bool available = Is321Available();
		if (available == last321ReadyState)
			return;
		last321ReadyState = available;
		if (available)
			OnActionPhaseInterstitialReady?.Invoke();
	}

	private void InterstitialClosed(Network_Analytic_Placement placement)
	{
		// Each placement with a counter or one-time flag settles it here, after it was actually
		// shown and closed. The generic wait then restarts and the time scale saved before the
		// show is put back.
		lastShowedInstertitial = placement;
		if (placement == Network_Analytic_Placement.i_garage)
			garageInterstitialShowed = true;
		if (placement == Network_Analytic_Placement.i_pause)
			pauseTimes = 0;
		if (placement == Network_Analytic_Placement.i_challenge_fail_retry)
			failChallengeTimes = 0;
		RestartInterstitialGenericCountdown();
		RestoreTimeScale();
	}

	private void On321CountdownOver()
	{
		Check321State();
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

	/// <summary>
	/// The ads take the remote config's values once it is read; the first interstitial waits its new
	/// time from then when that time changed.
	/// </summary>
	private void OnRemoteConfigFileRead()
	{
		// The old first-time value is read before the params are replaced, so it can be compared.
		float firstTime = remoteParams.interstitial_first_time;
		remoteParams = ManagerResourcesRemoteConfig.Instance.remoteData.remoteParams;
		// The null check covers a config that arrives before Initialize; InitCountdowns then reads
		// the new params itself.
		if (interstitialFirstTimeCountdown != null && remoteParams.interstitial_first_time != firstTime)
			interstitialFirstTimeCountdown.Init(remoteParams.interstitial_first_time, OnInterstitialFirstCountdownOver);
	}

	private void OnSceneWasLoaded(Scenes scene)
	{
	}

	/// <summary>
	/// The first play starts the in-game start timer; a game pause freezes it.
	/// </summary>
	private void OnGameStateChanged(ActionPhaseLogic.GameState gameState)
	{
		// The countdown is null until Initialize runs InitCountdowns.
		if (interstitialStartGameCountdown == null)
			return;
		if (gameState == ActionPhaseLogic.GameState.Paused)
		{
			// Returning here means a Paused state never starts the timer.
			interstitialStartGameCountdown.Freeze();
			return;
		}
		interstitialStartGameCountdown.UnFreeze();
		if (interstitialStartGameStarted)
			return;
		// Set once, so later state changes only freeze and unfreeze the running timer and never
		// restart it.
		interstitialStartGameStarted = true;
		interstitialStartGameCountdown.Init(remoteParams.interstitial_in_game_start_timer, OnInterstitialStartGameCountdownOver);
	}

	public Network_Analytic_Placement GetTriedInsterstitial()
	{
		return triedInsterstitial;
	}

	public void ResetTriedInterstitial()
	{
		triedInsterstitial = Network_Analytic_Placement.NONE;
	}

	public Network_Analytic_Placement GetLastShowedInstertitial()
	{
		return lastShowedInstertitial;
	}

	public void NotifyHasRemovedAds()
	{
		// The flag is saved first, so HasRemoveAds is already true during the deactivations below.
		ManagerDAO.Instance.PlayerInfo.hasRemoveAds = true;
		ManagerDAO.Instance.SavePlayerInfo();
		// Iterates a copy because DeactivateBanner removes from activeBanners, and removing from a
		// List while enumerating it throws InvalidOperationException. Rewarded units stay active.
		foreach (BannerAdUnit banner in activeBanners.ToArray())
			DeactivateBanner(banner);
		DeactivateInterstitial(InterstitialAdUnit.Common);
	}

	public bool HasRemoveAds()
	{
		return ManagerDAO.Instance.PlayerInfo.hasRemoveAds;
	}

	private void RestoreTimeScale()
	{
		Time.timeScale = savedTimeScale;
	}

	private void CheckLifeguardAd()
	{
	}

	public void TriggerPauseInterstitial()
	{
		// Counted before the check, so this pause counts toward the threshold.
		pauseTimes++;
		if (IsPauseInterstitialAvailable())
			ShowInterstitial(InterstitialAdUnit.Common, Network_Analytic_Placement.i_pause);
	}

	public void TriggerRetryTrialInterstitial()
	{
		// Counted before the check, like pauses; reset only when a retry interstitial closes.
		failChallengeTimes++;
		if (IsRetryTrialInterstitialAvailable())
			ShowInterstitial(InterstitialAdUnit.Common, Network_Analytic_Placement.i_challenge_fail_retry);
	}

	public void TriggerStartActionPhaseInterstitial()
	{
		if (IsStartActionPhaseInterstitialAvailable())
			ShowInterstitial(InterstitialAdUnit.Common, Network_Analytic_Placement.i_in_game_start);
	}

	public void TriggerGarageInterstitial()
	{
		if (IsGarageInterstitialAvailable())
			ShowInterstitial(InterstitialAdUnit.Common, Network_Analytic_Placement.i_garage);
	}

	public void TriggerChallengeStartInterstitial()
	{
		if (IsChallengeStartInterstitialAvailable())
			ShowInterstitial(InterstitialAdUnit.Common, Network_Analytic_Placement.i_challenge_start);
	}

	public void TriggerChallengeEndInterstitial()
	{
		if (IsChallengeEndInterstitialAvailable())
			ShowInterstitial(InterstitialAdUnit.Common, Network_Analytic_Placement.i_challenge_end);
	}

	public void Trigger321Interstitial()
	{
		if (Is321Available())
			ShowInterstitial(InterstitialAdUnit.Common, Network_Analytic_Placement.i_in_game_countdown);
	}

	public void TriggerRewarded()
	{
		if (IsVideoRewardAvailable())
			ShowRewarded(RewardedAdUnit.Common);
	}

	public bool IsVideoRewardAvailable()
	{
		// Asks LogicAds for the state instead of using readyAdUnits, and does not check
		// HasRemoveAds. Rewarded videos stay available after a remove-ads purchase.
		return realInitialized && incentivizedCountdown.over
			&& WELDALOR.Ads.LogicAds.GetAdState(AdUnitKey(RewardedAdUnit.Common)) == WELDALOR.Ads.AdLogicState.Ready;
	}

	public bool Is321Available()
	{
		return IsInterstitialAvailable(remoteParams.weldalor_i_in_game_countdown) && interstitial321Countdown.over;
	}

	private void WaitForAd(bool incentivized = false)
	{
	}

	private void OnAdClosed()
	{
	}

	public bool DidTimeOut()
	{
		return WELDALOR.Ads.LogicAds.DidTimeOut();
	}

	public void Restart()
	{
	}

	public bool CanInitialize()
	{
		return true;
	}

	/// <summary>
	/// Starts the ad layer; the boot goes on once it is ready or has timed out.
	/// </summary>
	public void Initialize(Action onInitialize)
	{
		// Countdowns must exist before LogicAds can call back, because the ready and reward
		// callbacks use them.
		InitCountdowns();
		pendingActionOnInitialize = onInitialize;
		initializationBusy = true;
		savedTimeScale = Time.timeScale;
		// Passes the three callback sets, the ready callback, the debug-build flag, the fake-ads
		// switch and the remote init timeout.
		WELDALOR.Ads.LogicAds.Init(
			new WELDALOR.Ads.LogicAds.InterstitialCallbacks { onShowSuccess = InterstitialShowSuccessCallback, onRequestFailed = InterstitialRequestFailedCallback, onAdClosed = InterstitialClosedCallback, onInterstitialReady = InterstitialReadyCallback },
			new WELDALOR.Ads.LogicAds.RewardedCallbacks { onShowSuccess = RewardedShowSuccessCallback, onRequestFailed = RewardedRequestFailedCallback, onAdClosed = RewardedClosedCallback, onRewardedReady = RewardedReadyCallback, onRewardEarned = RewardEarnedCallback },
			new WELDALOR.Ads.LogicAds.BannerCallbacks { onShowSuccess = BannerShowSuccessCallback, onRequestFailed = BannerRequestFailedCallback },
			LogicAdsReadyCallback, Debug.isDebugBuild, useFakeAds, remoteParams.ads_init_time_out);
	}

	private void InternetChangeState(bool hasInternet)
	{
		this.hasInternet = hasInternet;
	}

	private void LogicAdsReadyCallback(bool initializationSuccess = true)
	{
		initializationBusy = false;
		realInitialized = initializationSuccess;
		initialized = true;
		// Only the rewarded unit is requested here. The interstitial waits for the first-time
		// countdown, and banners wait for ShowBanner.
		if (realInitialized)
			ActivateRewarded(RewardedAdUnit.Common);
		// Reports the starting rewarded state before the boot continues. The boot action is then
		// cleared so it runs once.
		CheckRewardedState();
		pendingActionOnInitialize?.Invoke();
		pendingActionOnInitialize = null;
	}

	private void ActivatePendingAds()
	{
	}

	private void OnGameLoaded()
	{
	}

	private void OnEnable()
	{
		// Every subscription here is undone in OnDisable, so a disabled manager receives none of
		// these events.
		TimeManager.OnInternetStateChanged += InternetChangeState;
		ActionPhaseLogic.NewGameState += OnGameStateChanged;
		ManagerResourcesRemoteConfig.OnRemoteConfigReaded += OnRemoteConfigFileRead;
	}

	private void OnDisable()
	{
		TimeManager.OnInternetStateChanged -= InternetChangeState;
		ActionPhaseLogic.NewGameState -= OnGameStateChanged;
		ManagerResourcesRemoteConfig.OnRemoteConfigReaded -= OnRemoteConfigFileRead;
	}

	public BannerVeil GetBannerVeil()
	{
		return BannerVeil.instance;
	}

	/// <summary>
	/// Ad cooldowns do not run while the game is in the background.
	/// </summary>
	public void ApplicationPause()
	{
		// countdownList is null until Initialize, so a pause before then changes nothing.
		if (countdownList != null)
			countdownList.ForEach(countdown => countdown.Freeze());
	}

	public void ApplicationResume()
	{
		if (countdownList != null)
			countdownList.ForEach(countdown => countdown.UnFreeze());
	}

	private void Update()
	{
		// Before Initialize nothing is driven, and LogicAds is not updated.
		if (!initialized && !initializationBusy)
			return;
		WELDALOR.Ads.LogicAds.Update(Time.time, Time.deltaTime, hasInternet);
		updateTimeCountdowns += Time.unscaledDeltaTime;
		if (updateTimeCountdowns < UPDATE_INTERVAL_COUNTDOWNS)
			return;
		// Resetting to zero drops the overshoot: a tick at 1.03 seconds starts the next second
		// from zero.
		updateTimeCountdowns = 0f;
		foreach (AdCountdown countdown in countdownList)
			countdown.CheckTime();
		// RewardedReadyCallback does not recheck the state itself, so a video that finishes
		// loading is reported to OnIncentivizedChangedState by this once-per-second check.
		CheckRewardedState();
	}

	public void ActivateInterstitial(InterstitialAdUnit adUnitID)
	{
		// Players who bought remove-ads never get an interstitial request.
		if (!HasRemoveAds())
			WELDALOR.Ads.LogicAds.ActivateAd(AdUnitKey(adUnitID));
	}

	public void DeactivateInterstitial(InterstitialAdUnit adUnitID)
	{
		WELDALOR.Ads.LogicAds.DeactivateAd(AdUnitKey(adUnitID));
		// Clears readiness too, so IsInterstitialReady turns false at once.
		readyAdUnits.Remove(AdUnitKey(adUnitID));
	}

	private void ShowInterstitial(InterstitialAdUnit adUnitID, Network_Analytic_Placement analyticPlacement)
	{
		// Recorded before Show so the show and close callbacks know which placement this was.
		triedInsterstitial = analyticPlacement;
		savedTimeScale = Time.timeScale;
		WELDALOR.Ads.LogicAds.Show(AdUnitKey(adUnitID));
	}

	private static void InterstitialRequestFailedCallback(AdRequestFailReason error, string adUnitKey)
	{
		// A failed request no longer counts as ready; the unit's number is cast back to the enum
		// for listeners.
		readyAdUnits.Remove(adUnitKey);
		OnInterstitialRequestFailed?.Invoke((InterstitialAdUnit)GetAdUnitIndex(adUnitKey));
	}

	private static void InterstitialShowSuccessCallback()
	{
		Instance.MarkInterstitialAsOpen(true);
		ManagerAnalytics.Instance.FireInterstitial(Instance.triedInsterstitial, WELDALOR.Ads.LogicAds.GetAdapterName(AdUnitKey(InterstitialAdUnit.Common)));
		OnInterstitialShowSuccess?.Invoke();
	}

	private static void InterstitialClosedCallback()
	{
		// The close callback carries no key, so every interstitial key is dropped.
		// "InterstitialAdUnit_0" and "InterstitialAdUnit_1" go; "RewardedAdUnit_0" stays.
		readyAdUnits.RemoveWhere(key => GetAdUnitType(key) == nameof(InterstitialAdUnit));
		Instance.MarkInterstitialAsOpen(false);
		Instance.InterstitialClosed(Instance.triedInsterstitial);
		OnInterstitialClosed?.Invoke();
	}

	private static void InterstitialReadyCallback(string adUnitKey)
	{
		// Adding a key already in the set changes nothing.
		readyAdUnits.Add(adUnitKey);
	}

	public void ActivateRewarded(RewardedAdUnit adUnitID)
	{
		WELDALOR.Ads.LogicAds.ActivateAd(AdUnitKey(adUnitID));
	}

	public void DeactivateRewarded(RewardedAdUnit adUnitID)
	{
		WELDALOR.Ads.LogicAds.DeactivateAd(AdUnitKey(adUnitID));
	}

	private void ShowRewarded(RewardedAdUnit adUnitID)
	{
		savedTimeScale = Time.timeScale;
		WELDALOR.Ads.LogicAds.Show(AdUnitKey(adUnitID));
	}

	private static void RewardedRequestFailedCallback(AdRequestFailReason error, string adUnitKey)
	{
		OnRewardedRequestFailed?.Invoke((RewardedAdUnit)GetAdUnitIndex(adUnitKey));
		// Rechecked so listeners learn the video is gone.
		Instance.CheckRewardedState();
	}

	private static void RewardedReadyCallback(string adUnitKey)
	{
		OnRewardedReady?.Invoke((RewardedAdUnit)GetAdUnitIndex(adUnitKey));
	}

	private static void RewardedShowSuccessCallback()
	{
		OnRewardedShowSuccess?.Invoke();
	}

	private static void RewardedClosedCallback()
	{
		// The time scale is back before listeners run.
		Instance.RestoreTimeScale();
		OnRewardedClosed?.Invoke();
		Instance.CheckRewardedState();
	}

	/// <summary>
	/// The reward is paid by the listeners; the next video waits video_reward_cooldown.
	/// </summary>
	private static void RewardEarnedCallback()
	{
		// The cooldown restarts before listeners run, and its end rechecks the rewarded state.
		Instance.incentivizedCountdown.Init(Instance.remoteParams.video_reward_cooldown, Instance.OnIncentivizedCountdownOver);
		OnRewardedEarned?.Invoke();
	}

	public void ActivateBanner(BannerAdUnit adUnitID)
	{
		if (HasRemoveAds() || activeBanners.Contains(adUnitID))
			return;
		activeBanners.Add(adUnitID);
		WELDALOR.Ads.LogicAds.ActivateAd(AdUnitKey(adUnitID));
	}

	public void DeactivateBanner(BannerAdUnit adUnitID)
	{
		// Removing an inactive unit does nothing, but LogicAds is still told to deactivate it and
		// the veil is still hidden.
		activeBanners.Remove(adUnitID);
		WELDALOR.Ads.LogicAds.DeactivateAd(AdUnitKey(adUnitID));
		if (GetBannerVeil())
			GetBannerVeil().HideBannerVeil();
	}

	public void ShowBanner(BannerAdUnit adUnitID)
	{
		if (HasRemoveAds())
			return;
		// Returns early if the unit is already active, so ShowBanner may be called repeatedly.
		ActivateBanner(adUnitID);
		WELDALOR.Ads.LogicAds.Show(AdUnitKey(adUnitID));
	}

	private static void BannerRequestFailedCallback(AdRequestFailReason error, string adUnitKey)
	{
		OnBannerRequestFailed?.Invoke((BannerAdUnit)GetAdUnitIndex(adUnitKey));
	}

	private static void BannerShowSuccessCallback()
	{
		// The veil is a Unity object tested through its bool conversion, so a missing or destroyed
		// veil is skipped.
		if (Instance.GetBannerVeil())
			Instance.GetBannerVeil().SetBannerVeilHeight();
		OnBannerShowSuccess?.Invoke();
	}

	public static string AdUnitKey(InterstitialAdUnit adUnit)
	{
		// InterstitialAdUnit.Common gives "InterstitialAdUnit_0".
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
		// "RewardedAdUnit_0" gives "RewardedAdUnit".
		return adUnitKey.Split(SEPARATOR)[0];
	}

	/// <summary>
	/// The unit's number within its type, the part of the key after the separator.
	/// </summary>
	private static int GetAdUnitIndex(string adUnitKey)
	{
		// A key without a separator throws IndexOutOfRangeException; a non-numeric part throws
		// FormatException.
		return int.Parse(adUnitKey.Split(SEPARATOR)[1]);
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

	/// <summary>
	/// The ad network's id of a unit; a unit with none is asked for under its own key.
	/// </summary>
	public static string GetAdMobID(string lookUpKey)
	{
		// The dictionary starts empty in the static constructor, so until it is filled every key
		// maps to itself.
		return AdMobIDs.TryGetValue(lookUpKey, out string id) ? id : lookUpKey;
	}

	static ManagerAds()
	{
		// Runs before the first use of any static member, so AdUnitKey and activeBanners always
		// see these values.
		SEPARATOR = '_';
		activeBanners = new List<BannerAdUnit>();
		AdMobIDs = new Dictionary<string, string>();
	}
}
