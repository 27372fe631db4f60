namespace Galdara.Ads;

/// <summary>
/// Fake banner native whose setup loads nothing, so no ad request is ever made.
/// </summary>
public class BannerNativeFake : IAdNativeFake
{
  protected override void SetupAndLoad() { }
}
