/*
 * Creates the interstitial visual, then queues a delayed load event and marks the ad LOADING; the
 * cached event lets NativeDestroy withdraw it.
 */
namespace Galdara.Ads
{
    public class InterstitialNativeFake : IAdNativeFake
    {
        protected override void SetupAndLoad()
        {
            FakeAdsManager.CreateVisualInterstitial(this);
            this.cachedDelayedLoadedEvent = this.GenerateDelayedEvent();
            BridgeAds.AddDelayedFakeEvent(this.cachedDelayedLoadedEvent);
            this.state = AdNativeState.LOADING;
        }
    }
}
