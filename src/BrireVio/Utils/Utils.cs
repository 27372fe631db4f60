namespace BrireVio.Utils
{
	using System.Collections;
	using System.Collections.Generic;
#if UNITY_ANDROID
    using Google.Android.PerformanceTuner;
#endif

	public static class Utils {
		/// <summary>
		/// Render queues: opaque geometry, and transparent geometry drawn in front of the rest.
		/// </summary>
		public enum RenderingLayer { Opaque = 2000, TransparentFront = 3100 }

		public static void ShuffleList<T>( this IList<T> list ) {
			int n = list.Count;
			while ( n > 1 ) {
				n--;
				int k = rng.Next( n + 1 );
				T value = list[k];
				list[k] = list[n];
				list[n] = value;
			}
		}
		private static System.Random rng = new System.Random();

		public static string ConcatenateStrings( params string[] strings ) {
			string result = "";
			for ( int s = 0; s < strings.Length; s++ ) {
				result += strings[s].ToString();
			}
			return result;
		}

		public static int GetSDKInt()
		{
#if UNITY_ANDROID
            return Build.VERSION.SDK_INT;
#else
			return 0;
#endif
		}
	}
}
