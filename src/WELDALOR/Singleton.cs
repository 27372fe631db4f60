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
		public static T instance
		{
			get
			{
				// Created on first use; Awake registers it. Unity's null check treats a destroyed one as missing.
				if (_instance == null && !typeof(T).IsAbstract)
					new GameObject(typeof(T).Name).AddComponent<T>();
				return _instance;
			}
		}
		public static T Instance => instance;
		public static bool HasInstance => _instance != null;

		public virtual void Awake()
		{
			_instance = this as T;
			instanced = true;
		}

		public void OnDestroy()
		{
			if (_instance != this) return;
			_instance = null;
			instanced = false;
		}
	}
}
