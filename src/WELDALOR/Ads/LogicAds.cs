/*
 * Keeps one ad logic object per ad unit key and routes activate, deactivate, show and state
 * queries to it. Init clears earlier units, stores the three callback sets, configures BridgeAds
 * and starts the plugin. When the plugin reports back, CreateAdUnits builds a logic for every
 * value of the three ad unit enums and flags the finish callback. Update has to be called
 * repeatedly: it does nothing until Init has run, then ticks BridgeAds, AsyncAds and each logic,
 * and fires the finish callback on the tick after creation. Lookups by an unknown key fall back to
 * defaults instead of throwing.
 */
using System;
using System.Collections.Generic;
using Galdara.Ads;
using UnityEngine;
namespace WELDALOR.Ads
{
	public static class LogicAds
	{
		private static Dictionary<string,IAdLogic> resources;
		private static Action<bool> OnFinishedInitialization;
		/// <summary>
		/// CreateAdUnits sets this flag and Update consumes it, so the finish callback runs from
		/// Update rather than from inside the plugin's completion call.
		/// </summary>
		private static bool pendingOnFinishedInitialization;
		public static bool initializationSucceeded {get; private set;}
		private static InterstitialCallbacks interstitialCallbacks;
		private static RewardedCallbacks rewardedCallbacks;
		private static BannerCallbacks bannerCallbacks;
		/// <summary>
		/// Gates Update. It is true from Init until ClearAll.
		/// </summary>
		private static bool initialized;
		public static void NotifyIAdLogicState(IAdLogic iAdLogic)
		{
		}
		public static bool DidTimeOut()
		{
			return BridgeAds.didTimeOut;
		}
		public static void Init(InterstitialCallbacks newInterstitialCallbacks, RewardedCallbacks newRewardedCallbacks, BannerCallbacks newBannerCallbacks,Action<bool> notifyFinishedInitialization, bool debugMode, bool fakeMode, float timeOutLapse)
		{
			// Deactivates every logic from an earlier Init and resets the flags before the new
			// callbacks are stored.
			ClearAll();
			interstitialCallbacks = newInterstitialCallbacks;
			rewardedCallbacks = newRewardedCallbacks;
			bannerCallbacks = newBannerCallbacks;
			OnFinishedInitialization = notifyFinishedInitialization;
			BridgeAds.debugMode = debugMode;
			BridgeAds.fakeMode = fakeMode;
			BridgeAds.notifyUserEarnedReward = rewardedCallbacks.onRewardEarned;
			// Set before InitPlugin, so Update already ticks BridgeAds and AsyncAds while the
			// plugin is still initializing.
			initialized = true;
			BridgeAds.InitPlugin(CreateAdUnits, timeOutLapse);
		}
		/// <summary>
		/// Units are created even when initializationSuccess is false, so their keys still resolve
		/// and only initializationSucceeded records the outcome.
		/// </summary>
		private static void CreateAdUnits(bool initializationSuccess = true)
		{
			initializationSucceeded = initializationSuccess;
			foreach (ManagerAds.InterstitialAdUnit adUnit in Enum.GetValues(typeof(ManagerAds.InterstitialAdUnit)))
				CreateInterstitialLogic(adUnit);
			foreach (ManagerAds.RewardedAdUnit adUnit in Enum.GetValues(typeof(ManagerAds.RewardedAdUnit)))
				CreateRewardedLogic(adUnit);
			foreach (ManagerAds.BannerAdUnit adUnit in Enum.GetValues(typeof(ManagerAds.BannerAdUnit)))
				CreateBannerLogic(adUnit);
			pendingOnFinishedInitialization = true;
		}

		public static void CreateInterstitialLogic(ManagerAds.InterstitialAdUnit adUnit)
		{
			string key = ManagerAds.AdUnitKey(adUnit);
			// Each logic gets a fresh Guid, which GetAdapterName and GetResponseID later pass to
			// BridgeAds.
			AddLogic(new InterstitialLogic(ManagerAds.GetAdMobID(key), key, Guid.NewGuid()), interstitialCallbacks.onShowSuccess, interstitialCallbacks.onRequestFailed, interstitialCallbacks.onAdClosed, interstitialCallbacks.onInterstitialReady);
		}
		public static void CreateRewardedLogic(ManagerAds.RewardedAdUnit adUnit)
		{
			string key = ManagerAds.AdUnitKey(adUnit);
			AddLogic(new RewardedLogic(ManagerAds.GetAdMobID(key), key, Guid.NewGuid()), rewardedCallbacks.onShowSuccess, rewardedCallbacks.onRequestFailed, rewardedCallbacks.onAdClosed, rewardedCallbacks.onRewardedReady);
		}
		public static void CreateBannerLogic(ManagerAds.BannerAdUnit adUnit)
		{
			string key = ManagerAds.AdUnitKey(adUnit);
			AddLogic(new BannerLogic(ManagerAds.GetAdMobID(key), key, Guid.NewGuid()), bannerCallbacks.onShowSuccess, bannerCallbacks.onRequestFailed, null, null);
		}
		/// <summary>
		/// Hands an ad unit's logic the callbacks of its kind (a banner has no close or ready one) and
		/// keeps it under its key.
		/// </summary>
		private static void AddLogic(IAdLogic logic, Action onShowSuccess, Action<AdRequestFailReason, string> onRequestFailed, Action onAdClosed, Action<string> onReady)
		{
			logic.ShowSuccess = onShowSuccess;
			logic.RequestFailed = onRequestFailed;
			logic.Closed = onAdClosed;
			logic.Ready = onReady;
			// Assigning through the indexer means a second logic with the same key replaces the
			// first without deactivating it.
			resources[logic.adUnitKey] = logic;
		}
		public static void ActivateAd (string lookUpKey)
		{
			if (resources != null && resources.TryGetValue(lookUpKey, out IAdLogic logic))
				logic.Activate();
		}
		public static void DeactivateAd (string lookUpKey)
		{
			if (resources != null && resources.TryGetValue(lookUpKey, out IAdLogic logic))
				logic.Deactivate();
		}
		public static void Show (string lookUpKey )
		{
			if (resources != null && resources.TryGetValue(lookUpKey, out IAdLogic logic))
				logic.Show();
		}
		public static void ClearAll()
		{
			if (resources != null)
				foreach (IAdLogic logic in resources.Values)
					logic.Deactivate();
			// A new dictionary is created rather than cleared, so the resources != null checks
			// elsewhere only matter before the first Init or ClearAll.
			resources = new Dictionary<string, IAdLogic>();
			initializationSucceeded = false;
			pendingOnFinishedInitialization = false;
			initialized = false;
		}
		public static AdLogicState GetAdState(string lookUpKey)
		{
			if (resources != null && resources.TryGetValue(lookUpKey, out IAdLogic logic))
				return logic.state;
			// Before Init, or for a key with no logic, the state reads as Inactive.
			return AdLogicState.Inactive;
		}
		public static void Update(float time, float deltaTime, bool hasInternet)
		{
			if (!initialized)
				return;
			BridgeAds.Update(deltaTime);
			AsyncAds.Update(time, deltaTime, hasInternet);
			foreach (IAdLogic logic in resources.Values)
				logic.Update();
			// For example, a plugin success during one tick leaves the flag set, and the next
			// Update invokes OnFinishedInitialization(true) once and then clears the flag.
			if (pendingOnFinishedInitialization)
			{
				pendingOnFinishedInitialization = false;
				OnFinishedInitialization?.Invoke(initializationSucceeded);
			}
		}
		public static string GetAdapterName(string adUnitKey){
			if (resources != null && resources.TryGetValue(adUnitKey, out IAdLogic logic))
				return BridgeAds.GetAdapterName(logic.guid);
			// Both lookups return this fixed placeholder when no logic exists for the key.
			return "UNAVALIABLE";
		}
		public static string GetResponseID(string adUnitKey){
			if (resources != null && resources.TryGetValue(adUnitKey, out IAdLogic logic))
				return BridgeAds.GetResponseID(logic.guid);
			return "UNAVALIABLE";
		}
		public static void NotifyOnBackground()
		{
		}
        public struct InterstitialCallbacks
        {
            public Action onShowSuccess;
			public Action<AdRequestFailReason, string> onRequestFailed;
			public Action onAdClosed;
			public Action<string> onInterstitialReady;
        }
        /// <summary>
        /// onRewardEarned goes only to BridgeAds in Init, while the other four fields are handed to
        /// the rewarded logic.
        /// </summary>
        public struct RewardedCallbacks
        {
            public Action onShowSuccess;
			public Action<AdRequestFailReason, string> onRequestFailed;
			public Action onAdClosed;
			public Action<string> onRewardedReady;
			public Action onRewardEarned;
        }
        /// <summary>
        /// Banners get only show and failure callbacks, and AddLogic receives null for their close
        /// and ready callbacks.
        /// </summary>
        public struct BannerCallbacks
        {
			public Action onShowSuccess;
			public Action<AdRequestFailReason, string> onRequestFailed;
        }
    }
}
