// Stand-in for the IronSource ads SDK: the agent that the game's ad natives (Galdara.Ads) call, the SDK events
// they bind to, and its error, placement, banner-size and impression types. There is no ad network here, so no
// fill: the SDK initializes, every load ends in a load-failed event with a no-fill error, and with nothing loaded
// every show ends in a show-failed event. Events come on a later frame, as the SDK's do.
// IronSourceBannerPosition is the game's own (src/).
using System;
using UnityEngine;

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();

    public void init(string appKey) { Later(() => IronSourceEvents.onSdkInitializationCompletedEvent?.Invoke()); }

    public void loadInterstitial() { Later(() => IronSourceEvents.onInterstitialAdLoadFailedEvent?.Invoke(IronSourceError.NoFill())); }

    public void showInterstitial(string placementName) { Later(() => IronSourceEvents.onInterstitialAdShowFailedEvent?.Invoke(IronSourceError.NothingLoaded())); }

    public void loadRewardedVideo() { Later(() => IronSourceEvents.onRewardedVideoAdLoadFailedEvent?.Invoke(IronSourceError.NoFill())); }

    public void showRewardedVideo(string placementName) { Later(() => IronSourceEvents.onRewardedVideoAdShowFailedEvent?.Invoke(IronSourceError.NothingLoaded())); }

    public void loadBanner(IronSourceBannerSize size, IronSourceBannerPosition position) { Later(() => IronSourceEvents.onBannerAdLoadFailedEvent?.Invoke(IronSourceError.NoFill())); }

    // No banner was loaded, so there is nothing to display.
    public void displayBanner() { }

    static void Later(Action action) { Engine.Schedule(Time.time, action); }
}

public static class IronSourceEvents
{
    public static Action onSdkInitializationCompletedEvent;

    public static Action onInterstitialAdReadyEvent;
    public static Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static Action onInterstitialAdOpenedEvent;
    public static Action onInterstitialAdClosedEvent;
    public static Action<IronSourceError> onInterstitialAdShowFailedEvent;

    public static Action onRewardedVideoAdReadyEvent;
    public static Action<IronSourceError> onRewardedVideoAdLoadFailedEvent;
    public static Action onRewardedVideoAdOpenedEvent;
    public static Action onRewardedVideoAdClosedEvent;
    public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    public static Action onBannerAdLoadedEvent;
    public static Action<IronSourceError> onBannerAdLoadFailedEvent;
}

public class IronSourceError
{
    readonly int code;
    readonly string description;

    public IronSourceError(int errorCode, string errorDescription) { code = errorCode; description = errorDescription; }

    public int getErrorCode() { return code; }
    public string getDescription() { return description; }

    internal static IronSourceError NoFill() { return new IronSourceError(509, "No fill"); }
    internal static IronSourceError NothingLoaded() { return new IronSourceError(520, "No ad loaded to show"); }
}

public class IronSourceBannerSize
{
    public IronSourceBannerSize(int width, int height) { }
}

// A rewarded placement and a shown ad's revenue data: the stand-in never fills, so it makes neither.
public class IronSourcePlacement { }

public class IronSourceImpressionData { }
