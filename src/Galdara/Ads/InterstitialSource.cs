using System;

namespace Galdara.Ads;

/// <summary>
/// Interstitial source; each Show takes a new interstitial native from BridgeAds.
/// </summary>
public class InterstitialSource : IAdSource
{
  public InterstitialSource(Guid guid, string adMobKey) : base(guid, adMobKey)
  {
  }

  protected override void SetNative()
  {
    native = BridgeAds.GetInterstitialNative(guid, adMobKey);
  }
}
