using BridgeAds;
using UnityEngine;

namespace Galdara.Ads
{
    public abstract class IAdNativeFake : IAdNative
    {
        protected DelayedFakeEventData cachedDelayedLoadedEvent;

        protected DelayedFakeEventData GenerateDelayedEvent(bool loadComplete = true)
        {
            return null;
        }

        /// <summary>
        /// Static, so one fail chance is shared by every fake interstitial and rewarded unit.
        /// </summary>
        protected static float failProbability;

        protected override void NativeDestroy()
        {
        }

        protected override void NativeShow()
        {
        }

        public override string GetAdapterName()
        {
            return null;
        }

        public override string GetResponseId()
        {
            return null;
        }
    }
}
