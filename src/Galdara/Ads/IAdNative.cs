/*
 * Base class for one ad. Subclasses wire the SDK's static events to the protected callbacks in
 * SetupAndLoad and unwire them in NativeDestroy, while this class tracks state and avaliability
 * and forwards outcomes to the public On* actions. Initialize must come first, as it stores the
 * key and starts the load. Closing runs Destroy, which unsubscribes and removes the ad from
 * BridgeAds.
 */
using System;
using UnityEngine;

namespace Galdara.Ads
{
	public abstract class IAdNative
	{
		public AdNativeState state { get; protected set; }

		public string adMobKey { get; protected set; }

		public Guid guid { get; internal set; }

		public bool avaliability { get; protected set; }

		public void Initialize(string adMobKey)
		{
			this.adMobKey = adMobKey;
			this.SetupAndLoad();
		}

		public void Suspend()
		{
			this.state = AdNativeState.Paused;
		}

		public void Resume()
		{
			// Returns to AVALIABLE only if a load succeeded and no later failure or Destroy
			// cleared avaliability.
			this.state = this.avaliability ? AdNativeState.AVALIABLE : AdNativeState.LOADING;
		}

		public void Show()
		{
			this.NativeShow();
			this.state = AdNativeState.SHOWING;
		}

		public void Destroy()
		{
			this.NativeDestroy();
			this.state = AdNativeState.AVALIABLE;
			this.avaliability = false;
			BridgeAds.FreeNative(this.guid);
		}

		public abstract string GetAdapterName();

		public abstract string GetResponseId();

		protected abstract void SetupAndLoad();

		protected abstract void NativeShow();

		protected abstract void NativeDestroy();

		/// <summary>
		/// OnAdLoaded runs before the flags change, so its handlers still see the previous state
		/// and avaliability.
		/// </summary>
		protected void LoadCallback()
		{
			if (this.OnAdLoaded != null)
			{
				this.OnAdLoaded();
			}
			this.avaliability = true;
			this.state = AdNativeState.AVALIABLE;
		}

		protected void LoadFailedCallback(IronSourceError error)
		{
			// Example: code 7 with description "timeout" gives
			// "error_code:7,error_description:timeout".
			this.LoadFailedCallbackContent("error_code:" + error.getErrorCode().ToString() + ",error_description:" + error.getDescription());
		}

		/// <summary>
		/// The banner loaded event counts as a load while LOADING and as a close in any other
		/// state, which destroys the ad.
		/// </summary>
		protected void BannerPresentedCallback()
		{
			if (this.state == AdNativeState.LOADING)
			{
				this.LoadCallback();
			}
			else
			{
				this.ClosedCallback();
			}
		}

		protected void BannerFailed(IronSourceError error)
		{
			this.LoadFailedCallback(error);
		}

		private void LoadFailedCallbackContent(string errorMessage)
		{
			if (this.OnAdFailedToLoad != null)
			{
				this.OnAdFailedToLoad(errorMessage);
			}
			this.avaliability = false;
			this.state = AdNativeState.ERROR;
		}

		protected void OpenedCallback()
		{
			if (this.OnAdOpened != null)
			{
				this.OnAdOpened();
			}
		}

		protected void ClosedCallback()
		{
			if (this.OnAdClosed != null)
			{
				this.OnAdClosed();
			}
			this.Destroy();
		}

		protected void UserEarnedRewardCallback(IronSourcePlacement placement)
		{
			BridgeAds.NotifyRewardEarned();
		}

		protected void FailedToShowCallback(IronSourceError e)
		{
			if (this.OnAdFailedToShow != null)
			{
				this.OnAdFailedToShow(e.getDescription());
			}
			this.state = AdNativeState.ERROR;
		}

		public static string GetFriendlyAdmobKey(string admobKey)
		{
			return admobKey;
		}

		public Action OnAdLoaded;

		public Action<string> OnAdFailedToLoad;

		public Action OnAdOpened;

		public Action OnAdClosed;

		public Action OnAdLeavingApplication;

		public Action<string> OnAdFailedToShow;
	}
}
