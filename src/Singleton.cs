using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T instance
    {
        get
        {
            // On first access this takes the one already in the scene (a bootstrap-made subclass
            // too) or creates a new GameObject with the component. Unity's null check also treats
            // a destroyed instance as missing, so one is found or created again.
            if (_instance == null)
                _instance = FindObjectOfType<T>();
            if (_instance == null)
            {
                GameObject obj = new GameObject();
                obj.name = typeof(T).Name;
                _instance = obj.AddComponent<T>();
            }
            return _instance;
        }
    }
    public static T Instance => instance;
}
