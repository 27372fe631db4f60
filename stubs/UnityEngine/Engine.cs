// Stand-in for the Unity engine (UnityEngine): the frame loop that the start and the tests drive, and Time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// In this stub this advances by the simulated frame time in Step, not by wall-clock time
        /// as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get { return time - Engine.levelLoadTime; } }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// This returns the raw deltaTime, while Unity's smoothDeltaTime is a smoothed average over
        /// recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    // The engine's player loop: each Step is one frame (Start, FixedUpdate, Update, coroutines, Invoke,
    // LateUpdate, end-of-frame coroutines, then the objects destroyed during the frame).
    public static class Engine
    {
        internal sealed class Timer
        {
            internal float time, repeat;
            internal Action action;
            internal string name;
            internal MonoBehaviour owner;
            internal bool cancelled;
            internal int frame;
        }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Timer> timers = new List<Timer>();
        static float fixedAccumulator;
        internal static float levelLoadTime;

        public static float frameDuration = 1f / 60f;
        public static bool quitRequested { get; internal set; }

        internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb) { behaviours.Remove(mb); }
        internal static void QueueDestroy(Object obj) { if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj); }
        internal static Timer Schedule(float time, Action action, float repeat = -1f, string name = null, MonoBehaviour owner = null)
        {
            var t = new Timer { time = time, action = action, repeat = repeat, name = name, owner = owner, frame = Time.frameCount };
            timers.Add(t);
            return t;
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.isActiveAndEnabled; }

        public static void RunFrames(int frames) { for (int i = 0; i < frames && !quitRequested; i++) Step(); }
        public static void RunFor(float seconds) { float end = Time.unscaledTime + seconds; while (Time.unscaledTime < end - 1e-5f && !quitRequested) Step(); }

        public static void Step() { Step(frameDuration); }
        public static void Step(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += dt;
            Time.realtimeSinceStartup += dt;

            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour b in snapshot)
                if (Live(b) && !b.started) { b.started = true; Messages.Send(b, "Start"); }
            fixedAccumulator += Time.deltaTime;
            // The number of fixed steps in one frame has no limit here; Unity caps how much time
            // one frame may catch up through Time.maximumDeltaTime.
            while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (MonoBehaviour b in snapshot) if (b.started && Live(b)) Messages.Send(b, "FixedUpdate");
            }
            foreach (MonoBehaviour b in snapshot) if (b.started && Live(b)) Messages.Send(b, "Update");
            RunCoroutines(false);
            foreach (Timer t in timers.Where(t => t.time <= Time.time && t.frame < Time.frameCount).OrderBy(t => t.time).ToArray())
            {
                if (t.cancelled || (t.owner is MonoBehaviour o && o.destroyed)) { timers.Remove(t); continue; }
                if (t.repeat > 0f) t.time += t.repeat;
                else { timers.Remove(t); t.owner?.invokes.Remove(t); }
                t.action();
            }
            foreach (MonoBehaviour b in snapshot) if (b.started && Live(b)) Messages.Send(b, "LateUpdate");
            RunCoroutines(true);
            foreach (Object o in destroyQueue.ToArray()) o.DestroyNow();
            destroyQueue.Clear();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.coroutines.Count == 0) continue;
                foreach (Coroutine co in b.coroutines.ToArray())
                {
                    if (co.done || co.endOfFrame != endOfFrame || (!endOfFrame && (co.frame >= Time.frameCount || co.ready == null || !co.ready()))) continue;
                    co.Step();
                    if (co.done) b.coroutines.Remove(co);
                }
            }
        }

        // Unity's OnApplicationPause(bool) message, sent to every live script.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) if (!b.destroyed) Messages.Send(b, "OnApplicationPause", paused);
        }

        internal static void Quit()
        {
            if (quitRequested) return;
            quitRequested = true;
            foreach (MonoBehaviour b in behaviours.ToArray()) if (!b.destroyed) Messages.Send(b, "OnApplicationQuit");
        }

        // Scene change: objects not kept by DontDestroyOnLoad go, as in Unity.
        internal static void UnloadSceneObjects()
        {
            foreach (GameObject go in GameObject.All.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToArray()) go.DestroyNow();
            levelLoadTime = Time.time;
        }

        // A fresh engine for each test: every object destroyed, time and queues cleared.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.All.Where(g => g.transform.parent == null).ToArray()) go.DestroyNow();
            GameObject.All.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            timers.Clear();
            fixedAccumulator = levelLoadTime = 0f;
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = Time.fixedTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            quitRequested = false;
            Application.platform = RuntimePlatform.LinuxPlayer;
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.Reset();
        }
    }
}
