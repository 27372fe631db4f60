using UnityEngine;

namespace WELDALOR
{
	public class SceneSingleton<T> : MonoBehaviour where T : Component
	{
		/// <summary>
		/// Each closed type SceneSingleton&lt;T&gt; has its own static field, so every T keeps a
		/// separate instance.
		/// </summary>
		static T _instance;
		public static T instance { get { return null; } }

		protected virtual void Awake()
		{
		}
		void OnDestroy()
		{
		}
		public void RemoveInstance()
		{
		}
	}
}
