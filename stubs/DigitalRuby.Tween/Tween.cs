// Stand-in for DigitalRuby.Tween: a float tween moves from one value to another over the engine's frames (in
// unscaled time, so it also runs while the game is frozen), reports each value, calls its completed callbacks
// when it arrives, then runs the waits and tweens chained after it, and last its completion.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRuby.Tween
{
    public interface ITween { }

    public interface ITween<T> : ITween { }

    public class FloatTween : ITween<float>
    {
        public delegate void ProgressCallback(float value);

        float from, to, duration;
        ProgressCallback progress;
        Action<ITween<float>> completion;
        readonly List<Action<ITween>> completed = new List<Action<ITween>>();
        // Each step is a TimeSpan to wait or a FloatTween to run to its completion.
        internal readonly List<object> chain = new List<object>();

        public FloatTween Setup(float from, float to, float duration, ProgressCallback progress, Action<ITween<float>> completion)
        {
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.progress = progress;
            this.completion = completion;
            return this;
        }

        public void AddOnCompletedCallback(Action<ITween> callback) { completed.Add(callback); }

        public void ContinueWith(ITween tween) { chain.Add(tween); }

        public void Start() { TweenRunner.Run(Run()); }

        public void Start(Action<ITween<float>> completion)
        {
            this.completion = completion;
            Start();
        }

        IEnumerator Run()
        {
            for (float t = 0f; t < duration; t += Time.unscaledDeltaTime)
            {
                progress?.Invoke(Mathf.Lerp(from, to, t / duration));
                yield return null;
            }
            progress?.Invoke(to);
            foreach (Action<ITween> callback in completed.ToArray()) callback(this);
            foreach (object step in chain.ToArray())
                yield return step is TimeSpan wait ? new WaitForSecondsRealtime((float)wait.TotalSeconds) : ((FloatTween)step).Run();
            completion?.Invoke(this);
        }
    }

    public static class TweenExtensions
    {
        public static FloatTween WaitThen(this FloatTween tween, TimeSpan wait)
        {
            tween.chain.Add(wait);
            return tween;
        }

        public static TimeSpan ToTimeSpan(this double seconds) { return TimeSpan.FromSeconds(seconds); }
    }

    // Runs the tweens as coroutines of one object that outlives scene loads.
    sealed class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;

        internal static void Run(IEnumerator routine)
        {
            if (instance == null)
            {
                var go = new GameObject("DigitalRuby.Tween");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.StartCoroutine(routine);
        }
    }
}
