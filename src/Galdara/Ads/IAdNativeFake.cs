/*
 * Simulates an ad network for testing: each subclass builds a visual through FakeAdsManager, then
 * queues with BridgeAds a load event made by GenerateDelayedEvent, which later fires LoadCallback
 * or LoadFailedCallback with error 508. The queued event is cached so NativeDestroy can withdraw
 * it before the visual is torn down. Showing and closing report through the same opened and closed
 * callbacks a real ad uses.
 */
using System;
using UnityEngine;
using static Galdara.Ads.BridgeAds;

namespace Galdara.Ads
{
    public abstract class IAdNativeFake : IAdNative
    {
        protected DelayedFakeEventData cachedDelayedLoadedEvent;

        /// <summary>
        /// A load (or, by failProbability, a failed load) reported after a short random delay, as
        /// a network would.
        /// </summary>
        protected DelayedFakeEventData GenerateDelayedEvent(bool loadComplete = true)
        {
            DelayedFakeEventData data = new DelayedFakeEventData();
            data.instant = UnityEngine.Random.Range(0.5f, 1.5f);
            // With failProbability 0.2, a draw of 0.1 fails and 0.3 loads; at the default 0 every
            // draw passes, and loadComplete false always fails.
            if (loadComplete && UnityEngine.Random.value >= failProbability)
                data.delayedEvent = new QueuedEventVoid(this.LoadCallback);
            else
                data.delayedEvent = new QueuedEventSingle<IronSourceError>(this.LoadFailedCallback, new IronSourceError(508, "fake ad failed to load"));
            return data;
        }

        /// <summary>
        /// Shared by every fake ad; if never set, it stays 0.
        /// </summary>
        protected static float failProbability;

        public GameObject fakeGameObject;

        public Guid matchingGuid => this.guid;

        public bool banner => this is BannerNativeFake;

        public BannerNativeFake bannerRef => this as BannerNativeFake;

        public InterstitialNativeFake interstitialRef => this as InterstitialNativeFake;

        public RewardedNativeFake rewardedRef => this as RewardedNativeFake;

        public static implicit operator bool(IAdNativeFake fake) => fake != null;

        /// <summary>
        /// The fake's visual was closed.
        /// </summary>
        public void NotifyClosed()
        {
            this.ClosedCallback();
        }

        protected override void NativeDestroy()
        {
            // Withdraws a load event that is still pending before the visual is destroyed.
            BridgeAds.RemoveDelayedFakeEvent(this.cachedDelayedLoadedEvent);
            FakeAdsManager.DestroyAd(this);
        }

        protected override void NativeShow()
        {
            // Interstitials pause the game while they show; banners do not.
            FakeAdsManager.ShowAd(this, !this.banner);
            this.OpenedCallback();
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
