/*
 * Ad source states, from Loading at value 0 through Failed at value 11.
 */
namespace Galdara.Ads
{
    public enum AdSourceState
    {
        Loading,
        Ready,
        Showing,
        Paused,
        Consumed,
        Cooldown,
        Suspended,
        Start,
        End,
        Showed,
        Closed,
        Failed
    }
}
