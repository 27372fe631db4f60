using System;

namespace Galdara.Ads
{
    public class RewardedNativeFake : IAdNativeFake
    {
        /// <summary>
        /// Called by the visual when the player claims the reward.
        /// </summary>
        public Action rewardUser;

        protected override void SetupAndLoad()
        {
            this.rewardUser = BridgeAds.NotifyRewardEarned;
            FakeAdsManager.CreateVisualRewarded(this);
            this.cachedDelayedLoadedEvent = this.GenerateDelayedEvent();
            BridgeAds.AddDelayedFakeEvent(this.cachedDelayedLoadedEvent);
            this.state = AdNativeState.LOADING;
        }

        /// <summary>
        /// Replaces the shared fake NativeShow; the base version is not called here. The game is
        /// not paused, as the visual counts the reward time in game time.
        /// </summary>
        protected override void NativeShow()
        {
            FakeAdsManager.ShowAd(this);
            this.OpenedCallback();
        }
    }
}
