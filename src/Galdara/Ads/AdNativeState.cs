/*
 * Native ad states; Empty is value 0, the default.
 */
namespace Galdara.Ads
{
    public enum AdNativeState
    {
        Empty,
        Loading,
        Ready,
        Showing,
        Paused,
        LOADING,
        SHOWING,
        AVALIABLE,
        ERROR
    }
}
