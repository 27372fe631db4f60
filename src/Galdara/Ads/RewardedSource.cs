using System;

namespace Galdara.Ads;

/// <summary>
/// Rewarded source; each Show takes a new rewarded native from BridgeAds.
/// </summary>
public class RewardedSource : IAdSource
{
  public RewardedSource(Guid guid, string adMobKey) : base(guid, adMobKey)
  {
  }

  protected override void SetNative()
  {
    native = BridgeAds.GetRewardedNative(guid, adMobKey);
  }
}
