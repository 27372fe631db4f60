// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes have no content here; loading one
// makes it the active scene and raises sceneLoaded, on a later frame for an async load.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Tracks loaded scenes as names only, with no content of their own. Loading in Single mode
    /// unloads every loaded scene and its objects, then activates the new scene. The async loads
    /// and unloads run later through Engine.Schedule.
    /// </summary>
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
        public string path { get { return name; } }
        public bool isLoaded { get { return SceneManager.loaded.Contains(this); } }
        public bool IsValid() { return name != null; }
        /// <summary>
        /// Returns every parentless object that is not kept across loads, whichever scene it
        /// belongs to, while Unity returns only this scene's roots.
        /// </summary>
        public GameObject[] GetRootGameObjects() { return GameObject.All.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToArray(); }
        public static bool operator ==(Scene a, Scene b) { return a.name == b.name; }
        public static bool operator !=(Scene a, Scene b) { return a.name != b.name; }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return name?.GetHashCode() ?? 0; }
    }

    public static class SceneManager
    {
        // The scenes in the build, by index; the start fills it.
        public static List<string> buildScenes = new List<string>();
        internal static readonly List<Scene> loaded = new List<Scene>();
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount { get { return loaded.Count; } }
        public static int sceneCountInBuildSettings { get { return buildScenes.Count; } }

        internal static void Reset() { loaded.Clear(); active = default(Scene); }

        static Scene ByName(string name)
        {
            // A name missing from buildScenes still loads, with buildIndex -1, where Unity reports
            // an error and loads nothing.
            int index = buildScenes.IndexOf(name);
            return new Scene(name, index);
        }
        static Scene ByIndex(int index) { return new Scene(index < buildScenes.Count ? buildScenes[index] : "Scene" + index, index); }

        public static Scene GetActiveScene() { return active; }
        public static Scene GetSceneAt(int index) { return loaded[index]; }
        public static Scene GetSceneByName(string name) { return loaded.FirstOrDefault(s => s.name == name); }
        public static Scene GetSceneByBuildIndex(int index) { return loaded.FirstOrDefault(s => s.buildIndex == index); }
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Scene old = active;
            active = scene;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Load(ByName(sceneName), mode); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { Load(ByIndex(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { return LoadAsync(ByName(sceneName), mode); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { return LoadAsync(ByIndex(sceneBuildIndex), mode); }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadAsync(GetSceneByName(sceneName)); }
        public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadAsync(scene); }

        static void Load(Scene scene, LoadSceneMode mode)
        {
            Debug.Log("Loading scene " + scene.name);
            if (mode == LoadSceneMode.Single)
            {
                foreach (Scene s in loaded.ToArray()) { loaded.Remove(s); sceneUnloaded?.Invoke(s); }
                Engine.UnloadSceneObjects();
            }
            loaded.Add(scene);
            if (mode == LoadSceneMode.Single || !active.IsValid()) SetActiveScene(scene);
            sceneLoaded?.Invoke(scene, mode);
        }

        static AsyncOperation LoadAsync(Scene scene, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            void Poll()
            {
                if (op.allowSceneActivation) { Load(scene, mode); op.Complete(); }
                else Engine.Schedule(Time.time, Poll);
            }
            Engine.Schedule(Time.time, Poll);
            return op;
        }

        static AsyncOperation UnloadAsync(Scene scene)
        {
            var op = new AsyncOperation();
            Engine.Schedule(Time.time, () => { if (loaded.Remove(scene)) sceneUnloaded?.Invoke(scene); op.Complete(); });
            return op;
        }
    }
}
