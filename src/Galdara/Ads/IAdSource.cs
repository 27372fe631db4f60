/*
 * Wraps one ad request identified by a guid and an AdMob key, tracks its lifecycle in state, and
 * forwards native ad events to its own Action fields. Show asks the subclass for a fresh native,
 * initializes it with the key and subscribes to its events. The callbacks then move state between
 * Showed, Closed, End and Failed, and keep the source's membership in the AsyncAds cooldown list
 * in step. AsyncAds calls UpdateCooldown every frame; that call turns a failure into a timed wait
 * and returns the source to Start when the wait expires.
 */
using System;
using UnityEngine;

namespace Galdara.Ads;

public abstract class IAdSource
{
  protected IAdNative native;
  public string adMobKey { get; protected set; }
  public Guid guid { get; protected set; }
  public AdSourceState state { get; protected set; }
  public System.Action OnAdLoaded;
  public System.Action OnAdFailed;
  public System.Action OnAdOpened;
  public System.Action OnAdClosed;
  public System.Action OnAdLeavingApplication;
  public System.Action<AdRequestFailReason> OnAdBusy;
  public System.Action OnRewardEarned;
  private float failedLoadInstant;
  private float waitForRetryTime;

  protected IAdSource(Guid guid, string adMobKey)
  {
    this.guid = guid;
    this.adMobKey = adMobKey;
  }

  protected abstract void SetNative();

  /// <summary>
  /// SetNative must run first, because Setup initializes and subscribes to whatever native it
  /// leaves in the field.
  /// </summary>
  public void Show()
  {
    SetNative();
    Setup();
    native.Show();
  }

  /// <summary>
  /// Unsubscribing before teardown keeps late native events from changing state or firing
  /// listeners. Suspend follows the same order, and Resume reverses it.
  /// </summary>
  public void Destroy()
  {
    if (native is null)
      return;
    Unsubscribe();
    native.Destroy();
  }

  public void Suspend()
  {
    if (native is null)
      return;
    Unsubscribe();
    native.Suspend();
  }

  public void Resume()
  {
    if (native is null)
      return;
    native.Resume();
    Subscription();
  }

  private void FreeNative()
  {
    if (native is null)
      return;
    Unsubscribe();
    native.Destroy();
  }

  private void Setup()
  {
    native.Initialize(adMobKey);
    Subscription();
  }

  private void Subscription()
  {
    native.OnAdLoaded += LoadCallback;
    native.OnAdFailedToLoad += LoadFailedCallback;
    native.OnAdFailedToShow += ShowFailedCallback;
    native.OnAdOpened += OpenedCallback;
    native.OnAdClosed += ClosedCallback;
    native.OnAdLeavingApplication += LeavingApplicationCallback;
  }

  private void Unsubscribe()
  {
    native.OnAdLoaded -= LoadCallback;
    native.OnAdFailedToLoad -= LoadFailedCallback;
    native.OnAdFailedToShow -= ShowFailedCallback;
    native.OnAdOpened -= OpenedCallback;
    native.OnAdClosed -= ClosedCallback;
    native.OnAdLeavingApplication -= LeavingApplicationCallback;
  }

  private void LoadCallback()
  {
    Debug.Log($"[AsyncAds] Guid {guid} has loaded succesfuly");
    state = AdSourceState.End;
    AsyncAds.RemoveFromCooldown(this);
    if (OnAdLoaded is null)
      return;
    OnAdLoaded();
  }

  private void LoadFailedCallback(string errorMessage)
  {
    Debug.Log($"[AsyncAds] Guid {guid} has FAILED {errorMessage}");
    FailedCallbackContent(errorMessage);
  }

  private void ShowFailedCallback(string errorMessage)
  {
    Debug.Log($"[AsyncAds] Guid {guid} has FAILED to show {errorMessage}");
    FailedCallbackContent(errorMessage);
  }

  private void FailedCallbackContent(string errorMessage)
  {
    state = AdSourceState.Failed;
    AsyncAds.RemoveFromCooldown(this);
    if (OnAdFailed is null)
      return;
    OnAdFailed();
  }

  /// <summary>
  /// An opened ad joins the cooldown list and leaves it again only on a load, a failure or
  /// FreeSource.
  /// </summary>
  private void OpenedCallback()
  {
    state = AdSourceState.Showed;
    AsyncAds.AddToCooldown(this);
    if (OnAdOpened is null)
      return;
    OnAdOpened();
  }

  private void ClosedCallback()
  {
    state = AdSourceState.Closed;
    if (OnAdClosed is null)
      return;
    OnAdClosed();
  }

  private void LeavingApplicationCallback()
  {
    if (OnAdLeavingApplication is null)
      return;
    OnAdLeavingApplication();
  }

  /// <summary>
  /// A failed source starts its retry cooldown once there is internet.
  /// </summary>
  public void UpdateCooldown(float time, float deltaTime, bool hasInternet)
  {
    // A failure waits for internet before the delay starts, so an offline source stays Failed
    // instead of using up its wait.
    if (hasInternet && state == AdSourceState.Failed)
      StartCooldown();
    if (state != AdSourceState.Cooldown)
      return;
    // A negative instant, as left by ResetCooldownState, is stamped with the current time on the
    // first cooldown frame.
    if (failedLoadInstant < 0f)
      failedLoadInstant = time;
    if (time - failedLoadInstant < waitForRetryTime)
      return;
    ResetCooldownState();
  }

  private void StartCooldown()
  {
    state = AdSourceState.Cooldown;
    failedLoadInstant = AsyncAds.gameTime;
    // The delay grows by 120 seconds on each failure and is never reset. For example, a first
    // failure at game time 50 waits until 170, and a second failure waits 240 seconds.
    waitForRetryTime += 120f;
    Debug.Log($"[AsyncAds] Guid {guid} has failed for the {AdUtils.ConvertToOrdinalSufix((int) ((120.0 + waitForRetryTime) / 120.0))} time and will try again in {waitForRetryTime}.");
    AsyncAds.AddToCooldown(this);
  }

  private void ResetCooldownState()
  {
    failedLoadInstant = -1f;
    state = AdSourceState.Start;
  }
}
