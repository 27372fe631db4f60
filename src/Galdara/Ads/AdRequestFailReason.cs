/*
 * Reasons an ad request fails; NotReady is value 0.
 */
namespace Galdara.Ads
{
    public enum AdRequestFailReason
    {
        NotReady,
        LoadFailed,
        NoInternet,
        NoMemory,
        PlacementBusy
    }
}
