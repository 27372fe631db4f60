/*
 * Each play rebuilds the DOTween sequence. Play, PlayForward and
 * PlayForwardToProgressBetweenZeroAndOne all go through ResetBack, which kills the running
 * sequence and writes the captured rest values back. Build then places every step on a time
 * cursor. BuildStep passes each (target, type) end value on to later steps, so chained steps
 * continue from each other. GetValue and SetValue map every AnimType to the component field it
 * reads or writes, and every value travels as a Vector4.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A DOTween sequence built from its steps: each step tweens one value of its target, after the
/// previous step or joined to it. Every play starts from the values the targets had before the
/// first play, which ResetBack restores.
/// </summary>
public class AimSequence : MonoBehaviour
{
    public List<AimSequenceStep> steps = new List<AimSequenceStep>();

    /// <summary>
    /// Null before the first play and after every Kill.
    /// </summary>
    private Sequence sequence;
    /// <summary>
    /// The timeline end Build computes, including trailing delays, which progress-based playback
    /// scales against.
    /// </summary>
    private float length;
    /// <summary>
    /// Filled once, on the first ResetBack, and only for steps that have a target. Steps added
    /// after that first reset get no rest value.
    /// </summary>
    private Dictionary<(GameObject, AnimType), Vector4> restValues;

    public Tween Play()
    {
        // Resetting first means a play starts from the rest values, not from wherever the previous
        // play left the targets.
        ResetBack();
        sequence = Build();
        return sequence;
    }

    /// <summary>
    /// From the start, or on from where it stopped; complete jumps to the end at once.
    /// </summary>
    public void PlayForward(bool fromStart, bool complete)
    {
        // A new sequence is built on restart, when none exists, or when DOTween no longer reports
        // the old one as active.
        if (fromStart || sequence == null || !sequence.active)
            Play();
        else
            sequence.Play();
        // Complete(true) also fires the callbacks inserted between the current position and the
        // end.
        if (complete)
            sequence.Complete(true);
    }

    public void PlayForwardToProgressBetweenZeroAndOne(float progress)
    {
        Play();
        // Example: with length 2.5, progress 0.4 jumps to 1.0 s. Progress outside 0..1 is clamped
        // first.
        sequence.Goto(Mathf.Clamp01(progress) * length);
    }

    public void Pause()
    {
        sequence.Pause();
    }

    public void Kill()
    {
        sequence.Kill();
        sequence = null;
    }

    public void ResetBack()
    {
        // Killing first keeps a running tween from overwriting the values restored below.
        Kill();
        if (restValues == null)
        {
            restValues = new Dictionary<(GameObject, AnimType), Vector4>();
            foreach (AimSequenceStep step in steps)
                if (step.target != null && !restValues.ContainsKey((step.target, step.animationType)))
                    restValues[(step.target, step.animationType)] = GetValue(step);
        }
        // Writes every captured value back, including ones for steps whose tweens never ran.
        foreach (KeyValuePair<(GameObject, AnimType), Vector4> rest in restValues)
            SetValue(rest.Key.Item1, rest.Key.Item2, rest.Value);
    }

    private Sequence Build()
    {
        Sequence s = DOTween.Sequence();
        Dictionary<(GameObject, AnimType), Vector4> values = new Dictionary<(GameObject, AnimType), Vector4>();
        float cursor = 0f, lastStart = 0f, tweensEnd = 0f;
        foreach (AimSequenceStep step in steps)
        {
            // A joined step starts where the previous step started. Any other step starts at the
            // cursor. Example: A (duration 1, postDelay 0.5) ends at 1, and the cursor moves to
            // 1.5. B (joined, delay 0.2, duration 1) runs from 0.2 to 1.2. C then starts at 1.5.
            float at = step.join ? lastStart : cursor;
            lastStart = at;
            float start = at + step.delay;
            // A loopCount of 0 or -1 reserves a single duration on the timeline.
            float end = start + step.duration * Mathf.Max(1, step.loopCount);
            if (step.onPreTween != null)
                s.InsertCallback(start, step.onPreTween.Invoke);
            // A step without a target still places its callbacks and moves the cursor.
            Tween tween = step.target != null ? BuildStep(step, values) : null;
            if (tween != null)
            {
                s.Insert(start, tween);
                tweensEnd = Mathf.Max(tweensEnd, end);
            }
            if (step.onPostTween != null)
                s.InsertCallback(end, step.onPostTween.Invoke);
            cursor = Mathf.Max(cursor, end + step.postDelay);
        }
        // Pads from the last tween's end to the cursor, so trailing post-delays count toward the
        // sequence's length.
        if (cursor > tweensEnd)
            s.AppendInterval(cursor - tweensEnd);
        length = cursor;
        return s;
    }

    private Tween BuildStep(AimSequenceStep step, Dictionary<(GameObject, AnimType), Vector4> values)
    {
        (GameObject, AnimType) key = (step.target, step.animationType);
        // Uses the end value an earlier step left for the same key. At build time the target still
        // holds its rest value, so reading it would undo chaining.
        if (!values.TryGetValue(key, out Vector4 from))
            from = GetValue(step);
        Vector4 to = TargetValue(step);
        // Example: a relative Move from (1,0,0) with target (0,2,0) ends at (1,2,0).
        if (step.relative)
            to = new Vector4(from.x + to.x, from.y + to.y, from.z + to.z, from.w + to.w);
        // The target is set to the swapped start now, at build time, not when the step begins.
        if (step.from)
        {
            (from, to) = (to, from);
            SetValue(step.target, step.animationType, from);
        }
        // Later steps on the same target and type start from this end value.
        values[key] = to;
        float progress = 0f;
        // The tween drives a 0..1 progress, not the property, so one interpolation serves every
        // AnimType.
        Tween tween = DOTween.To(() => progress, p =>
        {
            progress = p;
            // With a custom curve the tween runs linear and the curve shapes t. Curve values
            // outside 0..1 overshoot past the from and to values.
            float t = step.customEase && step.customEaseCurve != null ? step.customEaseCurve.Evaluate(p) : p;
            SetValue(step.target, step.animationType, new Vector4(
                from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t, from.w + (to.w - from.w) * t));
        }, 1f, step.duration).SetEase(step.customEase ? Ease.Linear : step.ease);
        if (step.loopCount != 0)
            tween.SetLoops(step.loopCount, step.loopType);
        return tween;
    }

    private static Vector4 TargetValue(AimSequenceStep step)
    {
        switch (step.animationType)
        {
            case AnimType.Move:
            case AnimType.Rotate:
            case AnimType.Scale:
                // Vector3 and Color convert implicitly to Vector4; a Vector3 gets w = 0. Other
                // types carry their number in x.
                return step.targetVector3;
            case AnimType.Color:
                return step.targetColor;
            default:
                return new Vector4(step.targetFloat, 0f, 0f, 0f);
        }
    }

    private static Vector4 GetValue(AimSequenceStep step)
    {
        Transform t = step.target.transform;
        switch (step.animationType)
        {
            case AnimType.Move: return t.localPosition;
            // Euler angles are interpolated component by component, not along the shortest
            // rotation.
            case AnimType.Rotate: return t.localEulerAngles;
            case AnimType.Scale: return t.localScale;
            case AnimType.Fade:
                CanvasGroup group = step.target.GetComponent<CanvasGroup>();
                // A CanvasGroup takes precedence over the Graphic's alpha. SetValue uses the same
                // rule, so reads and writes hit the same alpha.
                return new Vector4(group != null ? group.alpha : Graphic(step.target).color.a, 0f, 0f, 0f);
            case AnimType.Color: return Graphic(step.target).color;
            case AnimType.Fill: return new Vector4(step.target.GetComponent<Image>().fillAmount, 0f, 0f, 0f);
            // Width and Height need a RectTransform target.
            case AnimType.Width: return new Vector4(((RectTransform)t).sizeDelta.x, 0f, 0f, 0f);
            case AnimType.Height: return new Vector4(((RectTransform)t).sizeDelta.y, 0f, 0f, 0f);
            default: return default(Vector4);
        }
    }

    private static void SetValue(GameObject target, AnimType type, Vector4 v)
    {
        Transform t = target.transform;
        switch (type)
        {
            case AnimType.Move: t.localPosition = new Vector3(v.x, v.y, v.z); break;
            case AnimType.Rotate: t.localEulerAngles = new Vector3(v.x, v.y, v.z); break;
            case AnimType.Scale: t.localScale = new Vector3(v.x, v.y, v.z); break;
            case AnimType.Fade:
                CanvasGroup group = target.GetComponent<CanvasGroup>();
                if (group != null)
                    group.alpha = v.x;
                else
                {
                    Color c = Graphic(target).color;
                    c.a = v.x;
                    Graphic(target).color = c;
                }
                break;
            case AnimType.Color: Graphic(target).color = new Color(v.x, v.y, v.z, v.w); break;
            case AnimType.Fill: target.GetComponent<Image>().fillAmount = v.x; break;
            // Only one axis of sizeDelta changes; the other keeps its current value.
            case AnimType.Width: ((RectTransform)t).sizeDelta = new Vector2(v.x, ((RectTransform)t).sizeDelta.y); break;
            case AnimType.Height: ((RectTransform)t).sizeDelta = new Vector2(((RectTransform)t).sizeDelta.x, v.x); break;
        }
    }

    private static Graphic Graphic(GameObject target)
    {
        return target.GetComponent<Graphic>();
    }
}
