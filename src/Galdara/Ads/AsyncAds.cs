/*
 * Keeps a static registry of ad sources keyed by guid and drives their retry cooldowns from a
 * per-frame Update. Callers obtain a source through one of the Get methods, which create and
 * register it on the first request and return the same instance afterwards, and release it through
 * FreeSource. Sources add themselves to the cooldown list and remove themselves from it as they
 * open, load or fail. Every Get or FreeSource call that finds a manager raises
 * ManagerAds.instance.shouldReadjust, and Update then replaces that flag each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Galdara.Ads;

public static class AsyncAds
{
  public static float basicRetryLoadTime = 30f;

  public static float maxRetryLoadTime = 120f;

  public static float gameTime { get; private set; }
  public static bool hasInternet { get; private set; }
  public static bool inCriticalProcess { get; private set; }

  private static Dictionary<Guid, IAdSource> resources = new Dictionary<Guid, IAdSource>();

  /// <summary>
  /// Holds the sources that are waiting out a retry delay or have opened an ad. AddToCooldown
  /// ignores duplicates, so each source appears at most once.
  /// </summary>
  private static List<IAdSource> inCooldown = new List<IAdSource>();

  /// <summary>
  /// Returns the existing source for a known guid whatever its type, so a guid first used for a
  /// banner yields that banner here. Returns null while no ManagerAds exists.
  /// </summary>
  public static IAdSource GetInterstitialSource(Guid guid, string adMobKey)
  {
    if (ManagerAds.instance is null || resources is null)
      return null;
    IAdSource resource;
    if (resources.TryGetValue(guid, out resource))
    {
      ManagerAds.instance.shouldReadjust = true;
      return resource;
    }

    var interstitialSource = new InterstitialSource(guid, adMobKey);
    resources.Add(guid, interstitialSource);
    ManagerAds.instance.shouldReadjust = true;
    Debug.Log($"[AsyncAds] Asked for {guid}");
    return interstitialSource;
  }

  public static IAdSource GetRewardedSource(Guid guid, string adMobKey)
  {
    if (ManagerAds.instance is null || resources is null)
      return null;
    IAdSource resource;
    if (resources.TryGetValue(guid, out resource))
    {
      ManagerAds.instance.shouldReadjust = true;
      return resource;
    }

    var rewardedSource = new RewardedSource(guid, adMobKey);
    resources.Add(guid, rewardedSource);
    ManagerAds.instance.shouldReadjust = true;
    Debug.Log($"[AsyncAds] Asked for {guid}");
    return rewardedSource;
  }

  public static IAdSource GetBannerSource(Guid guid, string adMobKey)
  {
    if (ManagerAds.instance is null || resources is null)
      return null;
    IAdSource resource;
    if (resources.TryGetValue(guid, out resource))
    {
      ManagerAds.instance.shouldReadjust = true;
      return resource;
    }

    var bannerSource = new BannerSource(guid, adMobKey);
    resources.Add(guid, bannerSource);
    ManagerAds.instance.shouldReadjust = true;
    Debug.Log($"[AsyncAds] Asked for {guid}");
    return bannerSource;
  }

  /// <summary>
  /// Destroys the source's native before unregistering it, and also drops it from the cooldown list
  /// so UpdateCooldowns no longer ticks it.
  /// </summary>
  public static void FreeSource(Guid guid)
  {
    if (ManagerAds.instance is null || resources is null)
      return;
    IAdSource resource;
    if (resources.TryGetValue(guid, out resource))
    {
      resource.Destroy();
      resources.Remove(guid);
      RemoveFromCooldown(resource);
    }
    ManagerAds.instance.shouldReadjust = true;
  }

  public static void Update(float time, float deltaTime, bool hasInternetConnection)
  {
    gameTime = time;
    hasInternet = hasInternetConnection;
    var shouldReadjust = false;
    // This loop runs even when no ManagerAds exists, so source timers keep advancing; the
    // cooldown-list pass and the manager flags are skipped when there is no manager.
    foreach (var resource in resources)
    {
      resource.Value.UpdateCooldown(time, deltaTime, hasInternetConnection);
      if (resource.Value.state == AdSourceState.End)
        shouldReadjust = true;
    }

    if (ManagerAds.instance is null)
      return;
    UpdateCooldowns(deltaTime);
    // The critical flag turns on once registered sources plus sources in cooldown number no more
    // than two above the minimum guid count.
    ManagerAds.instance.inCriticalState = resources.Count + inCooldown.Count <=
      AdsConstants.MIN_AD_SERVICE_GUID_SIZE + 2;
    // Overwrites any true set by a Get call with whether a source reached End this frame.
    ManagerAds.instance.shouldReadjust = shouldReadjust;
  }

  public static void AddToCooldown(IAdSource iASRef)
  {
    if (inCooldown.Contains(iASRef))
      return;
    inCooldown.Add(iASRef);
  }

  public static void RemoveFromCooldown(IAdSource iASRef)
  {
    if (!inCooldown.Contains(iASRef))
      return;
    inCooldown.Remove(iASRef);
  }

  private static void UpdateCooldowns(float deltaTime)
  {
    for (var index = inCooldown.Count - 1; index >= 0; --index)
      inCooldown[index].UpdateCooldown(gameTime, deltaTime, hasInternet);
  }
}
