/*
 * Holds a one-argument action and its argument for a later Launch, which skips a null action.
 */
using System;

namespace Galdara.Ads
{
	public class QueuedEventSingle<T> : QueuedEvent
	{
		public QueuedEventSingle(Action<T> action, T param)
		{
			this.action = action;
			this.param = param;
		}

		public override void Launch()
		{
			if (this.action != null)
			{
				this.action(this.param);
			}
		}

		public Action<T> action;

		public T param;
	}
}
