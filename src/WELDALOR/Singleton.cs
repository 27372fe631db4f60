using UnityEngine;

namespace WELDALOR
{
	public class Singleton<T> : MonoBehaviour where T : Component
	{
		/// <summary>
		/// Static fields exist once per T, so each derived type tracks its own flag.
		/// </summary>
		public static bool instanced;
		static T _instance;
		public static T instance => null;

		public virtual void Awake()
		{
		}

		public void OnDestroy()
		{
		}
	}
}
