/*
 * Interstitial ad backed by IronSource: loading subscribes this instance's base callbacks to five
 * static interstitial events and requests a load, showing passes adMobKey to showInterstitial, and
 * NativeDestroy removes those same five subscriptions.
 */
namespace Galdara.Ads
{
	public class InterstitialNative : IAdNative
	{
		protected override void SetupAndLoad()
		{
			// These events are static, so every live interstitial receives each SDK event.
			IronSourceEvents.onInterstitialAdReadyEvent += this.LoadCallback;
			IronSourceEvents.onInterstitialAdLoadFailedEvent += this.LoadFailedCallback;
			IronSourceEvents.onInterstitialAdOpenedEvent += this.OpenedCallback;
			IronSourceEvents.onInterstitialAdClosedEvent += this.ClosedCallback;
			IronSourceEvents.onInterstitialAdShowFailedEvent += this.FailedToShowCallback;
			IronSource.Agent.loadInterstitial();
			this.state = AdNativeState.LOADING;
		}

		protected override void NativeShow()
		{
			IronSource.Agent.showInterstitial(this.adMobKey);
		}

		protected override void NativeDestroy()
		{
			IronSourceEvents.onInterstitialAdReadyEvent -= this.LoadCallback;
			IronSourceEvents.onInterstitialAdLoadFailedEvent -= this.LoadFailedCallback;
			IronSourceEvents.onInterstitialAdOpenedEvent -= this.OpenedCallback;
			IronSourceEvents.onInterstitialAdClosedEvent -= this.ClosedCallback;
			IronSourceEvents.onInterstitialAdShowFailedEvent -= this.FailedToShowCallback;
		}

		public override string GetAdapterName()
		{
			// Example: key "menu" gives "Interstitial_menu"; a null key gives "Interstitial_".
			return "Interstitial_" + base.adMobKey;
		}

		public override string GetResponseId()
		{
			return "NONE";
		}
	}
}
