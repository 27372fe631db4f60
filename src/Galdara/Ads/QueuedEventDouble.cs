/*
 * Holds a two-argument action and its arguments so it can run later; Launch skips a null action.
 */
using System;

namespace Galdara.Ads
{
	public class QueuedEventDouble<T, S> : QueuedEvent
	{
		public QueuedEventDouble(Action<T, S> action, T param1, S param2)
		{
			this.action = action;
			this.param1 = param1;
			this.param2 = param2;
		}

		public override void Launch()
		{
			if (this.action != null)
			{
				this.action(this.param1, this.param2);
			}
		}

		public Action<T, S> action;

		public T param1;

		public S param2;
	}
}
