/*
 * Wraps a parameterless action for a later Launch, which skips a null action.
 */
using System;

namespace Galdara.Ads
{
	public class QueuedEventVoid : QueuedEvent
	{
		public QueuedEventVoid(Action action)
		{
			this.action = action;
		}

		public override void Launch()
		{
			if (this.action != null)
			{
				this.action();
			}
		}

		public Action action;
	}
}
