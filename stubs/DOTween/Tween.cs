// Stand-in for DOTween (DG.Tweening): tweens and sequences that move their values over the engine's frames,
// driven from a hidden object's Update, with their eases, delays, loops and callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, OutQuad, InCubic }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public abstract class Tween
    {
        public TweenCallback onUpdate;
        public TweenCallback onComplete;

        internal float duration, delay, delayElapsed, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool autoKill = true, isPlaying = true, started, isComplete, active = true, independentUpdate;
        internal Sequence sequence;
        internal UnityEngine.Object target;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        // One frame of a playing tween that is not nested: its delay first, then the tween itself.
        internal void Advance(float dt)
        {
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
                delayElapsed = delay;
            }
            MoveTo(position + dt, true);
        }

        // Moves the tween to a position (loops included). The start values are read on the first move.
        // internalCallbacks runs the callbacks inside a sequence and those of nested tweens; a tween's own
        // onUpdate and onComplete always run unless it is nested.
        internal void MoveTo(float to, bool internalCallbacks)
        {
            if (!active) return;
            if (target is UnityEngine.Object o && o == null) { DoKill(); return; }
            bool first = !started;
            if (first) { started = true; Startup(); }
            float full = FullDuration;
            bool done = to >= full;
            if (done) to = full;
            int prevLoop = LoopAt(position, isComplete), loop = LoopAt(to, done);
            float prevLocal = first ? -1f : position - prevLoop * duration;
            position = to;
            isComplete = done;
            if (loop != prevLoop) { Render(prevLocal, duration, prevLoop, internalCallbacks); prevLocal = -1f; }
            Render(prevLocal, to - loop * duration, loop, internalCallbacks);
            bool own = internalCallbacks || sequence == null;
            if (own) onUpdate?.Invoke();
            if (!done) return;
            isPlaying = false;
            if (own) onComplete?.Invoke();
            if (autoKill && sequence == null) DoKill();
        }

        int LoopAt(float pos, bool done)
        {
            if (done) return loops - 1;
            return duration > 0f ? (int)(pos / duration) : 0;
        }

        // Eased progress (0 to 1) at a time within one loop; odd loops of a yoyo run backwards.
        internal float Progress(float local, int loop)
        {
            float t = duration > 0f ? Mathf.Clamp01(local / duration) : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCubic: return t * t * t;
                default: return t * (2f - t); // OutQuad, also the default when no ease is set
            }
        }

        protected virtual void Startup() { }

        // Shows the tween at a time within one loop, coming from an earlier time of the same loop (-1 before its start).
        protected abstract void Render(float from, float to, int loop, bool internalCallbacks);

        internal void DoComplete(bool withCallbacks)
        {
            if (!active || isComplete || loops < 0) return;
            MoveTo(FullDuration, withCallbacks);
        }

        internal virtual void DoKill()
        {
            active = false;
            isPlaying = false;
            DOTween.Remove(this);
        }
    }

    public abstract class Tweener : Tween { }

    // A tween of one value, read and written through a getter and a setter.
    public sealed class TweenerCore<T> : Tweener
    {
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T endValue;
        T startValue;

        internal TweenerCore(UnityEngine.Object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        protected override void Startup() { startValue = getter(); }

        protected override void Render(float from, float to, int loop, bool internalCallbacks)
        {
            setter(lerp(startValue, endValue, Progress(to, loop)));
        }
    }

    // A timeline of nested tweens and callbacks, run without ease. Once it has started, nothing more can be added to it.
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            internal float at, last;
            internal Tween tween;
            internal TweenCallback callback;
        }

        readonly List<Item> items = new List<Item>();
        internal float lastInsert;

        internal Sequence Add(float at, Tween tween, TweenCallback callback)
        {
            if (started || !active) return this;
            if (tween != null)
            {
                if (!tween.active || tween.sequence != null) return this;
                DOTween.Remove(tween);
                tween.sequence = this;
                tween.delay = 0f;
                if (tween.loops < 0) tween.loops = 1;
                duration = Mathf.Max(duration, at + tween.FullDuration);
                lastInsert = at;
            }
            int i = items.Count;
            while (i > 0 && items[i - 1].at > at) i--;
            items.Insert(i, new Item { at = at, tween = tween, callback = callback });
            return this;
        }

        protected override void Render(float from, float to, int loop, bool internalCallbacks)
        {
            bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            float time = backwards ? duration - to : to;
            foreach (Item item in items)
            {
                if (item.callback != null)
                {
                    if (internalCallbacks && !backwards && item.at > from && item.at <= time) item.callback();
                    continue;
                }
                float p = Mathf.Clamp(time - item.at, 0f, item.tween.FullDuration);
                if (p == item.last) continue;
                item.last = p;
                item.tween.MoveTo(p, internalCallbacks);
            }
        }

        internal override void DoKill()
        {
            base.DoKill();
            foreach (Item item in items) if (item.tween != null) item.tween.DoKill();
        }

        internal void AddInterval(float interval) { duration += interval; }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Runner runner;

        // Tweens play from the frame after they are made. The runner goes with the engine's objects
        // (Engine.Reset), and the tweens with it.
        internal static T Add<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween) { tweens.Remove(tween); }

        public static Sequence Sequence() { return Add(new Sequence()); }

        public static Tweener To(Core.DOGetter<float> getter, Core.DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<float>(null, () => getter(), x => setter(x), endValue, duration, ShortcutExtensions.Lerp));
        }

        sealed class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween t in tweens.ToArray())
                    if (t.active && t.isPlaying && t.sequence == null) t.Advance(t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }
    }

    namespace Core
    {
        public delegate T DOGetter<out T>();
        public delegate void DOSetter<in T>(T pNewValue);
    }

    public static class DOVirtual
    {
        // Calls back after a delay, counted in real time unless ignoreTimeScale is false.
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = DOTween.Sequence();
            s.AddInterval(delay);
            s.onComplete = callback;
            s.independentUpdate = ignoreTimeScale;
            return s;
        }
    }
}
