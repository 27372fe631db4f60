using System;

public static class ActionExtensions
{
	/// <summary>
	/// Calls the action when there is one.
	/// </summary>
	public static void SafeInvoke(this Action action)
	{
		if (action != null)
		{
			action();
		}
	}
}
