/*
 * Exposes a rewarded-video readiness event and a load-failure event; the failure event carries an
 * IronSourceError.
 */
using System;

public interface IUnityRewardedVideoManual
{
    event Action OnRewardedVideoAdReady;
    event Action<IronSourceError> OnRewardedVideoAdLoadFailed;
}
