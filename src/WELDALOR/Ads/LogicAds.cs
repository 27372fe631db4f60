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
		private static bool pendingOnFinishedInitialization;
		public static bool initializationSucceeded {get; private set;}
		private static InterstitialCallbacks interstitialCallbacks;
		private static RewardedCallbacks rewardedCallbacks;
		private static BannerCallbacks bannerCallbacks;
		private static bool initialized;
		public static void NotifyIAdLogicState(IAdLogic iAdLogic)
		{
		}
		public static bool DidTimeOut()
		{
			// Always returns false as written, so a caller polling this never sees an
			// initialization timeout from it.
			return default;
		}
		public static void Init(InterstitialCallbacks newInterstitialCallbacks, RewardedCallbacks newRewardedCallbacks, BannerCallbacks newBannerCallbacks,Action<bool> notifyFinishedInitialization, bool debugMode, bool fakeMode, float timeOutLapse)
		{
		}
		private static void CreateAdUnits(bool initializationSuccess = true)
		{
		}

		public static void CreateInterstitialLogic(ManagerAds.InterstitialAdUnit adUnit)
		{
		}
		public static void CreateRewardedLogic(ManagerAds.RewardedAdUnit adUnit)
		{
		}
		public static void CreateBannerLogic(ManagerAds.BannerAdUnit adUnit)
		{
		}
		public static void ActivateAd (string lookUpKey)
		{
		}
		public static void DeactivateAd (string lookUpKey)
		{
		}
		public static void Show (string lookUpKey )
		{
		}
		public static void ClearAll()
		{
		}
		public static AdLogicState GetAdState(string lookUpKey)
		{
			// Returns the enum's default (zero) member for every key, whether or not an ad was
			// registered under it.
			return default;
		}
		public static void Update(float time, float deltaTime, bool hasInternet)
		{
		}
		public static string GetAdapterName(string adUnitKey){
			// Returns null for every key, so callers must handle a null name.
			return null;
		}
		public static string GetResponseID(string adUnitKey){
			// Returns null for every key, like GetAdapterName.
			return null;
		}
		public static void NotifyOnBackground()
		{
		}
        /// <summary>
        /// These callback sets are structs, so they are copied by value, and any field left unset
        /// stays null.
        /// </summary>
        public struct InterstitialCallbacks
        {
            public Action onShowSuccess;
			public Action<AdRequestFailReason, string> onRequestFailed;
			public Action onAdClosed;
			public Action<string> onInterstitialReady;
        }
        public struct RewardedCallbacks
        {
            public Action onShowSuccess;
			public Action<AdRequestFailReason, string> onRequestFailed;
			public Action onAdClosed;
			public Action<string> onRewardedReady;
			public Action onRewardEarned;
        }
        public struct BannerCallbacks
        {
			public Action onShowSuccess;
			public Action<AdRequestFailReason, string> onRequestFailed;
        }
    }
}
