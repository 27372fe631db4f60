using UnityEngine;

namespace Galdara.Ads;

/// <summary>
/// Fake banner native: its visual is made at setup, and its load is reported after a delay.
/// </summary>
public class BannerNativeFake : IAdNativeFake
{
  public bool maskMe;
  public Transform transform = new GameObject(nameof(BannerNativeFake)).transform;

  protected override void SetupAndLoad()
  {
    FakeAdsManager.CreateVisualBanner(this);
    cachedDelayedLoadedEvent = GenerateDelayedEvent();
    BridgeAds.AddDelayedFakeEvent(cachedDelayedLoadedEvent);
    state = AdNativeState.LOADING;
  }

  protected override void NativeDestroy()
  {
    base.NativeDestroy();
    Object.Destroy(transform.gameObject);
  }
}
