// Stand-in for DOTween (DG.Tweening): the settings, control and shortcut extensions the game calls. Like DOTween's,
// they do nothing on a null or killed tween.
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active) t.ease = ease;
            return t;
        }

        // Only before the tween has started.
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && t.active && !t.started && t.sequence == null) t.delay = delay;
            return t;
        }

        // loops -1 repeats for ever.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t == null || !t.active || t.started) return t;
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null && t.active) t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onUpdate = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) { return s?.Add(s.duration, t, null); }
        public static Sequence Join(this Sequence s, Tween t) { return s?.Add(s.lastInsert, t, null); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s?.Add(atPosition, t, null); }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s?.Add(s.duration, null, callback); }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s?.Add(atPosition, null, callback); }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null && s.active && !s.started) s.AddInterval(interval);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && !t.isComplete) t.isPlaying = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null) t.isPlaying = false;
            return t;
        }

        // Sends the tween to a time (loops included), running the callbacks on the way; andPlay plays it on from there.
        public static void Goto(this Tween t, float to, bool andPlay = false)
        {
            if (t == null || !t.active) return;
            t.isPlaying = andPlay;
            t.MoveTo(Mathf.Max(0f, to), true);
        }

        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.isPlaying; }

        // Sends the tween to its end and runs its OnComplete; withCallbacks also runs the callbacks a sequence passes on the way.
        public static void Complete(this Tween t, bool withCallbacks = false) { t?.DoComplete(withCallbacks); }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.DoComplete(true);
            if (t.active) t.DoKill();
        }
    }

    public static class ShortcutExtensions
    {
        internal static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

        static Vector3 Snap(Vector3 v, bool snapping) { return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v; }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<float>(target, () => target.alpha, a => target.alpha = a, endValue, duration, Lerp));
        }

        public static Tweener DOFade(this TMP_Text target, float endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<float>(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, Lerp));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<Vector3>(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.LerpUnclamped));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new TweenerCore<Vector3>(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration, Vector3.LerpUnclamped));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new TweenerCore<float>(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = snapping ? Mathf.Round(y) : y;
                target.localPosition = p;
            }, endValue, duration, Lerp));
        }

        // RotateMode.Fast: to the end rotation by the shortest way.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is ignored here, so every mode slerps to the end rotation by the
            // shortest way; in DOTween, FastBeyond360 and the additive modes can turn the object
            // past 360 degrees.
            return DOTween.Add(new TweenerCore<Quaternion>(target, () => target.rotation, q => target.rotation = q, Quaternion.Euler(endValue), duration, Quaternion.Slerp));
        }
    }
}
