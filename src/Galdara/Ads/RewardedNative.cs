/*
 * Rewarded video ad backed by IronSource, wired like the interstitial ad but with a sixth
 * subscription for the rewarded event. Showing passes adMobKey to showRewardedVideo.
 */
namespace Galdara.Ads
{
	public class RewardedNative : IAdNative
	{
		protected override void SetupAndLoad()
		{
			IronSourceEvents.onRewardedVideoAdReadyEvent += this.LoadCallback;
			IronSourceEvents.onRewardedVideoAdLoadFailedEvent += this.LoadFailedCallback;
			IronSourceEvents.onRewardedVideoAdOpenedEvent += this.OpenedCallback;
			IronSourceEvents.onRewardedVideoAdClosedEvent += this.ClosedCallback;
			// The reward goes to the single global BridgeAds.notifyUserEarnedReward without this
			// ad's guid, so the handler cannot tell which rewarded ad paid out.
			IronSourceEvents.onRewardedVideoAdRewardedEvent += this.UserEarnedRewardCallback;
			IronSourceEvents.onRewardedVideoAdShowFailedEvent += this.FailedToShowCallback;
			IronSource.Agent.loadRewardedVideo();
			this.state = AdNativeState.LOADING;
		}

		protected override void NativeShow()
		{
			IronSource.Agent.showRewardedVideo(this.adMobKey);
		}

		/// <summary>
		/// Each removal must match a subscription above one for one, or the SDK's static events
		/// keep calling this destroyed instance.
		/// </summary>
		protected override void NativeDestroy()
		{
			IronSourceEvents.onRewardedVideoAdReadyEvent -= this.LoadCallback;
			IronSourceEvents.onRewardedVideoAdLoadFailedEvent -= this.LoadFailedCallback;
			IronSourceEvents.onRewardedVideoAdOpenedEvent -= this.OpenedCallback;
			IronSourceEvents.onRewardedVideoAdClosedEvent -= this.ClosedCallback;
			IronSourceEvents.onRewardedVideoAdRewardedEvent -= this.UserEarnedRewardCallback;
			IronSourceEvents.onRewardedVideoAdShowFailedEvent -= this.FailedToShowCallback;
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
