/*
 * Banner ad backed by IronSource: loading subscribes to the banner loaded and failed events and
 * requests a 320x50 banner at the bottom of the screen, and destroying removes both subscriptions.
 */
using UnityEngine;

namespace Galdara.Ads
{
	public class BannerNative : IAdNative
	{
		protected override void SetupAndLoad()
		{
			IronSourceEvents.onBannerAdLoadedEvent += this.BannerPresentedCallback;
			IronSourceEvents.onBannerAdLoadFailedEvent += this.BannerFailed;
			IronSource.Agent.loadBanner(new IronSourceBannerSize(320, 50), IronSourceBannerPosition.BOTTOM);
			// Set after the request, so BannerPresentedCallback treats the next loaded event as
			// the load.
			this.state = AdNativeState.LOADING;
		}

		protected override void NativeShow()
		{
			IronSource.Agent.displayBanner();
		}

		protected override void NativeDestroy()
		{
			IronSourceEvents.onBannerAdLoadedEvent -= this.BannerPresentedCallback;
			IronSourceEvents.onBannerAdLoadFailedEvent -= this.BannerFailed;
		}

		public override string GetAdapterName()
		{
			return "NONE";
		}

		public override string GetResponseId()
		{
			return "NONE";
		}
	}
}
