using System;

namespace Galdara.Ads;

/// <summary>
/// Rewarded source; each Show creates a new rewarded native.
/// </summary>
public class RewardedSource : IAdSource
{
  public RewardedSource(Guid guid, string adMobKey) : base(guid, adMobKey)
  {
  }

  protected override void SetNative()
  {
    native = new RewardedNative();
  }
}
