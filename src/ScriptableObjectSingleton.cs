using UnityEngine;

/// <summary>
/// The one asset of type T: Resources/&lt;T's name&gt;, or a new one with its defaults when there is
/// none.
/// </summary>
public class ScriptableObjectSingleton<T> : ScriptableObject where T : ScriptableObject
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
				_instance = Resources.Load<T>(typeof(T).Name);
			if (_instance == null)
				_instance = CreateInstance<T>();
			return _instance;
		}
	}
}
