using System;

namespace Galdara.Ads;

/// <summary>
/// Banner source; each Show takes a new banner native from BridgeAds.
/// </summary>
public class BannerSource : IAdSource
{
  public BannerSource(Guid guid, string adMobKey) : base(guid, adMobKey)
  {
  }

  protected override void SetNative()
  {
    native = BridgeAds.GetBannerNative(guid, adMobKey);
  }
}
