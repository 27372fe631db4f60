/*
 * Abstract event base; each subclass supplies what Launch does.
 */
namespace Galdara.Ads
{
    public abstract class QueuedEvent
    {
        public abstract void Launch();
    }
}
