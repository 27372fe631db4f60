/*
 * Builds a banner veil on a canvas. It checks that SetBannerVeilHeight enables the canvas and
 * sizes the veil to the screen height less a 50-pixel band, and that HideBannerVeil turns the
 * canvas off.
 */
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class BannerVeilTests : EngineTest
    {
        [Fact]
        public void VeilCoversTheScreenAboveTheBannerUntilHidden()
        {
            GameObject veilObject = new GameObject("BannerVeil", typeof(Canvas));
            RectTransform veil = new GameObject("veil").AddComponent<RectTransform>();
            BannerVeil bannerVeil = veilObject.AddComponent<BannerVeil>();
            bannerVeil.veil = veil;
            bannerVeil.veilCanvas = veilObject.GetComponent<Canvas>();

            // The static instance is the component just added, and the test calls it through that
            // instance.
            BannerVeil.instance.SetBannerVeilHeight();

            Assert.True(bannerVeil.veilCanvas.enabled);
            Assert.Equal(new Vector2(0f, -Screen.height + 50f), veil.anchoredPosition);
            Assert.Equal(new Vector2(0f, Screen.height - 50f), veil.sizeDelta);

            BannerVeil.instance.HideBannerVeil();
            Assert.False(bannerVeil.veilCanvas.enabled);
        }
    }
}
