// Stand-in for the Unity engine (UnityEngine): Resources, ScriptableObject and TextAsset. Resources.Load reads
// Resources/<path>.json beside the program into a ScriptableObject, a prefab or a TextAsset; missing art is a blank placeholder,
// which takes the values its file holds (a blank clip's length).
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's asset loading: a path maps to a JSON file under root, and Load turns
    /// that text into a ScriptableObject, a prefab, a TextAsset or blank art. Prefabs go through
    /// Prefab, which adds each listed component and loads its asset fields recursively through
    /// Load.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            Messages.Send(so, "Awake");
            Messages.Send(so, "OnEnable");
            return so;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
        public override string ToString() { return text; }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) { this.asset = asset; Complete(); }
        public Object asset { get; }
    }

    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(root, path + ".json");
            string json = File.Exists(file) ? File.ReadAllText(file) : null;
            if (json != null)
            {
                if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    ScriptableObject so = ScriptableObject.CreateInstance(type);
                    JsonUtility.FromJsonOverwrite(json, so);
                    so.name = Path.GetFileName(path);
                    return so;
                }
                if (type.IsAssignableFrom(typeof(GameObject)) && json.Contains("\"components\"")) return Prefab(Path.GetFileName(path), json);
                if (type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(json) { name = Path.GetFileName(path) };
            }
            // A GameObject with no prefab file still comes back as an empty object named after the
            // path, where Unity would return null.
            if (type == typeof(GameObject))
            {
                var prefab = new GameObject(Path.GetFileName(path));
                GameObject.All.Remove(prefab);
                return prefab;
            }
            if (IsArt(type))
            {
                var art = (Object)Activator.CreateInstance(type, true);
                art.name = Path.GetFileName(path);
                if (json != null) JsonUtility.FromJsonOverwrite(json, art);
                return art;
            }
            return null;
        }
        /// <summary>
        /// Gives at most the single asset at the path itself, unlike Unity, which loads every asset
        /// in the folder at that path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object { T one = Load<T>(path); return one == null ? new T[0] : new[] { one }; }
        /// <summary>
        /// Loads synchronously and the request is already complete, unlike Unity, where the load
        /// may finish on a later frame.
        /// </summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest(Load<T>(path)); }
        public static AsyncOperation UnloadUnusedAssets() { return new ResourceRequest(null); }
        /// <summary>
        /// Does nothing here, unlike Unity, which frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }

        // A prefab file lists its components, each by its type with its values; an asset field (a material, a clip ...)
        // names the asset's path, loaded as its blank placeholder.
        static GameObject Prefab(string name, string json)
        {
            var prefab = new GameObject(name);
            GameObject.All.Remove(prefab);
            using (JsonDocument doc = JsonDocument.Parse(json))
                foreach (JsonElement entry in doc.RootElement.GetProperty("components").EnumerateArray())
                {
                    Component component = prefab.AddComponent(Type.GetType(entry.GetProperty("type").GetString()));
                    JsonUtility.FromJsonOverwrite(entry.GetRawText(), component);
                    foreach (JsonProperty value in entry.EnumerateObject())
                    {
                        FieldInfo field = component.GetType().GetField(value.Name);
                        Type art = field == null ? null : field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                        if (art == null || !IsArt(art)) continue;
                        if (!field.FieldType.IsArray) { field.SetValue(component, Load(value.Value.GetString(), art)); continue; }
                        Array assets = Array.CreateInstance(art, value.Value.GetArrayLength());
                        int i = 0;
                        foreach (JsonElement assetPath in value.Value.EnumerateArray()) assets.SetValue(Load(assetPath.GetString(), art), i++);
                        field.SetValue(component, assets);
                    }
                }
            return prefab;
        }

        static bool IsArt(Type type)
        {
            return typeof(Texture).IsAssignableFrom(type) || typeof(Sprite).IsAssignableFrom(type) || typeof(AudioClip).IsAssignableFrom(type)
                || typeof(Material).IsAssignableFrom(type) || typeof(Mesh).IsAssignableFrom(type) || typeof(UnityEngine.Audio.AudioMixer).IsAssignableFrom(type);
        }
    }
}
