/*
 * Holds a static reference to the last-awakened component of type T, cleared when that same
 * component is destroyed.
 */
using UnityEngine;

namespace WELDALOR
{
	public class SceneSingleton<T> : MonoBehaviour where T : Component
	{
		static T _instance;
		public static T instance { get { return _instance; } }
		public static T Instance => _instance;

		protected virtual void Awake()
		{
			_instance = this as T;
		}
		void OnDestroy()
		{
			RemoveInstance();
		}
		public void RemoveInstance()
		{
			// Destroying an older duplicate leaves a newer registered instance in place.
			if (_instance == this) _instance = null;
		}
	}
}
