using System;

namespace Galdara.Ads;

/// <summary>
/// Interstitial source; each Show creates a new interstitial native.
/// </summary>
public class InterstitialSource : IAdSource
{
  public InterstitialSource(Guid guid, string adMobKey) : base(guid, adMobKey)
  {
  }

  protected override void SetNative()
  {
    native = new InterstitialNative();
  }
}
