using System;

namespace Galdara.Ads;

/// <summary>
/// Banner source; each Show creates a new banner native.
/// </summary>
public class BannerSource : IAdSource
{
  public BannerSource(Guid guid, string adMobKey) : base(guid, adMobKey)
  {
  }

  protected override void SetNative()
  {
    native = new BannerNative();
  }
}
