/*
 * Ad formats; banner is value 0, the default.
 */
namespace Galdara.Ads
{
    public enum AdType
    {
        banner,
        interstitial,
        incentivized,
        native
    }
}
