using UnityEngine;

public static class ComponentExtensions
{
	/// <summary>
	/// Adds a new T to the component's object.
	/// </summary>
	public static T CreateComponent<T>(this Component component) where T : Component
	{
		return component.gameObject.AddComponent<T>();
	}
}
