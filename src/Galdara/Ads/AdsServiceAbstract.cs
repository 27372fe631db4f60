/*
 * Defines the base for an ad network service as a Unity component. Subclasses implement
 * initialization, availability checks, showing and banner control, and report what the network did
 * by calling the protected helpers. Outside listeners subscribe to the public Action fields, which
 * the helpers raise only when something is attached. A callback passed to a Show method is meant
 * to be kept in the matching protected VideoCallback field, so that the helper can run it when the
 * ad finishes.
 */
using UnityEngine;

namespace Galdara.Ads;

public abstract class AdsServiceAbstract : MonoBehaviour
{
  public System.Action<Network_Analytic_Placement> OnInterstitialClosed;

  public System.Action OnAdStarted;

  public System.Action OnAdClosed;

  public System.Action<bool> OnIncentivizedChangedState;

  public System.Action OnIncentivizedCompleted;

  public System.Action<bool> OnBannerChanged;

  public System.Action OnNativeAppInstalledAdAvailable;

  public System.Action<AdType> OnAdShowFailed;

  public System.Action<AdType> OnAdFetchFailed;

  /// <summary>
  /// These callbacks are per request. A subclass stores the one handed to a Show method, and a
  /// helper such as InterstitialShowed or VideoRewardCompleted runs it later; a null field makes
  /// the helper do nothing.
  /// </summary>
  protected VideoCallback onInterstitialClosedCallback;

  protected VideoCallback onCountdownClosedCallback;

  protected VideoCallback onVideoRewardCompletedCallback;
  protected VideoCallback onVideoRewardNotCompletedCallback;
  protected VideoCallback onFetchReadyCallback;
  protected VideoCallback onFetchFailedCallback;

  protected Network_Placement bannerPlacement;
  /// <summary>
  /// Only subclasses write the banner flags; the base exposes them read-only through IsBannerActive
  /// and IsBannerLoaded.
  /// </summary>
  protected bool bannerActive;
  protected bool bannerLoaded;

  public bool initialized;

  public delegate void VideoCallback();

  public abstract bool IsVideoRewardAvailable();

  public abstract bool IsInterstitialAvailable();

  public abstract bool IsCountdownAvailable();

  public abstract void ShowInterstitial(Network_Analytic_Placement internalPlacement, VideoCallback callback);

  public abstract void ShowCountdown(VideoCallback callback);

  /// <summary>
  /// The parameter names match the protected fields, so an override must assign through this to
  /// keep the callbacks that VideoRewardCompleted and VideoRewardNotCompleted run.
  /// </summary>
  public abstract void ShowVideoReward(VideoCallback onVideoRewardCompletedCallback,
    VideoCallback onVideoRewardNotCompletedCallback);

  public abstract void Init(bool debug);

  public abstract void ShowBanner();

  public abstract void HideBanner();

  public abstract void DestroyBanner();

  protected void AdStarted()
  {
    OnAdStarted?.Invoke();
  }

  protected void AdClosed()
  {
    OnAdClosed?.Invoke();
  }

  protected void FetchReady()
  {
    if (onFetchReadyCallback is null)
      return;
    onFetchReadyCallback();
  }

  protected void VideoRewardCompleted()
  {
    if (onVideoRewardCompletedCallback is null)
      return;
    onVideoRewardCompletedCallback();
  }

  protected void VideoRewardNotCompleted()
  {
    if (onVideoRewardNotCompletedCallback is null)
      return;
    onVideoRewardNotCompletedCallback();
  }

  protected void InterstitialShowed(Network_Analytic_Placement placement)
  {
    if (onInterstitialClosedCallback is null)
      return;
    onInterstitialClosedCallback();
  }

  protected void CountdownShowed()
  {
    if (onCountdownClosedCallback is null)
      return;
    onCountdownClosedCallback();
  }

  /// <summary>
  /// Listeners receive the loaded flag, not the active flag, so a subclass should update
  /// bannerLoaded before calling this.
  /// </summary>
  protected void BannerChanged()
  {
    if (OnBannerChanged is null)
      return;
    OnBannerChanged(IsBannerLoaded());
  }

  public bool IsBannerActive() => bannerActive;

  public bool IsBannerLoaded() => bannerLoaded;

  protected void VideoRewardStateChanged(bool available)
  {
    OnIncentivizedChangedState?.Invoke(available);
  }

  protected void FetchFailed(AdType adType)
  {
    OnAdFetchFailed?.Invoke(adType);
  }

  protected void ShowFailed(AdType adType)
  {
    OnAdShowFailed?.Invoke(adType);
  }

  protected void NativeAppInstalledAdAvailable()
  {
    if (OnNativeAppInstalledAdAvailable is null)
      return;
    OnNativeAppInstalledAdAvailable();
  }
}
