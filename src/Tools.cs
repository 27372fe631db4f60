using System.Runtime.CompilerServices;

namespace Tools
{
	public static class Debug
	{
		/// <summary>
		/// Logs the calling method with its arguments, on the object it runs for.
		/// </summary>
		public static void LogMethod(object arguments, UnityEngine.Object context, [CallerMemberName] string method = "")
		{
			UnityEngine.Debug.Log(context.name + "." + method + arguments, context);
		}
	}
}
