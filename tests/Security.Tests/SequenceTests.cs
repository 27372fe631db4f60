/*
 * Plays tween-based UI animations under the engine's clock and checks their values midway and at
 * the end. Sequences are built from steps, each naming a target, an animation type, a duration and
 * a linear ease, so a value at a given time follows a simple proportion. AnimatedButton and the
 * scale tweens are driven only by activating their GameObject and running time.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Security.Tests
{
    public class SequenceTests : EngineTest
    {
        static AimSequenceStep Step(GameObject target, AnimType type, float duration)
        {
            // A linear ease moves each value in proportion to elapsed time, which the midway range
            // checks rely on.
            return new AimSequenceStep { target = target, animationType = type, duration = duration, ease = Ease.Linear };
        }

        [Fact]
        public void SequencePlaysItsStepsInTurnAndResetsBack()
        {
            GameObject panel = new GameObject("panel", typeof(CanvasGroup));
            AimSequence sequence = panel.AddComponent<AimSequence>();
            // The move adds 10 to x over one second from wherever the panel is.
            AimSequenceStep move = Step(panel, AnimType.Move, 1f);
            move.targetVector3 = new Vector3(10f, 0f, 0f);
            move.relative = true;
            AimSequenceStep fade = Step(panel, AnimType.Fade, 1f);
            fade.from = true;
            // Joined to the move, the fade runs alongside it; with from set it runs toward the
            // current alpha, starting at 0.
            fade.join = true;
            AimSequenceStep scale = Step(panel, AnimType.Scale, 1f);
            scale.targetVector3 = new Vector3(2f, 2f, 2f);
            // The scale follows the joined pair after a 0.5 s delay, so it runs from 1.5 s to 2.5
            // s.
            scale.delay = 0.5f;
            int ended = 0, scaleStarted = 0;
            scale.onPreTween = new UnityEvent();
            scale.onPreTween.AddListener(() => scaleStarted++);
            sequence.steps.AddRange(new[] { move, fade, scale });

            sequence.Play().OnComplete(() => ended++);
            // Before any time passes, the fade already sits at its start value.
            Assert.Equal(0f, panel.GetComponent<CanvasGroup>().alpha);
            Engine.RunFor(0.5f);
            // Halfway through the first second, x is about 5 and alpha about 0.5.
            Assert.InRange(panel.transform.localPosition.x, 4f, 6f);
            Assert.InRange(panel.GetComponent<CanvasGroup>().alpha, 0.4f, 0.6f);
            Engine.RunFor(0.7f);
            // At 1.2 s the move and fade are done, but the scale is still in its delay, so its
            // pre-tween event has not fired.
            Assert.Equal(10f, panel.transform.localPosition.x, 3);
            Assert.Equal(1f, panel.GetComponent<CanvasGroup>().alpha);
            Assert.Equal((Vector3.one, 0), (panel.transform.localScale, scaleStarted));
            Engine.RunFor(1.4f);
            // At 2.6 s the scale has ended at 2.5 s, its pre-tween event fired once and the
            // sequence completed once.
            Assert.Equal((new Vector3(2f, 2f, 2f), 1, 1), (panel.transform.localScale, scaleStarted, ended));

            // Moving to full progress keeps the end state, and ResetBack returns the position and
            // scale to their start values.
            sequence.PlayForwardToProgressBetweenZeroAndOne(1f);
            Assert.Equal(new Vector3(2f, 2f, 2f), panel.transform.localScale);
            sequence.ResetBack();
            Assert.Equal((Vector3.zero, Vector3.one), (panel.transform.localPosition, panel.transform.localScale));
        }

        [Fact]
        public void AnimatedButtonPlaysInWhenEnabledAndHidesAfterOut()
        {
            GameObject button = new GameObject("button");
            // Added while inactive so the IN sequence starts when the button is activated.
            button.SetActive(false);
            AnimatedButton animated = button.AddComponent<AnimatedButton>();
            animated.INSequence = button.AddComponent<AimSequence>();
            AimSequenceStep grow = Step(button, AnimType.Scale, 0.5f);
            grow.from = true;
            animated.INSequence.steps.Add(grow);
            animated.OUTSequence = button.AddComponent<AimSequence>();
            animated.OUTSequence.steps.Add(Step(button, AnimType.Scale, 0.5f));

            button.SetActive(true);
            Engine.RunFor(0.25f);
            // The IN step grows toward the current scale of one, about half of it at 0.25 s and
            // all of it after 0.5 s.
            Assert.InRange(button.transform.localScale.x, 0.3f, 0.7f);
            Engine.RunFor(0.3f);
            Assert.Equal(Vector3.one, button.transform.localScale);
            animated.Hide();
            // 0.6 s outlasts the 0.5 s OUT step, which ends at zero scale, and the button is then
            // deactivated.
            Engine.RunFor(0.6f);
            Assert.False(button.activeSelf);
            Assert.Equal(Vector3.zero, button.transform.localScale);
        }

        [Fact]
        public void TweenScaleFollowsItsCurveAndStopsWithItsPanel()
        {
            GameObject go = new GameObject("pulse");
            AimUIFX_TweenScale tween = go.AddComponent<AimUIFX_TweenScale>();
            // Two keys at (0, 0) and (1, 1) with tangents of 1 make the curve a straight line, so
            // scale is 1 + t × (3 − 1): about 2 at 0.5 s.
            tween.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));
            tween.animationTime = 1f;
            tween.originalScale = Vector3.one;
            tween.targetScale = new Vector3(3f, 3f, 3f);
            tween.playOnAwake = true;
            AimUIFX_TweenScaleWH size = go.AddComponent<AimUIFX_TweenScaleWH>();
            size.animationCurve = tween.animationCurve;
            size.animationTime = 1f;
            size.originalScale = new Vector2(100f, 100f);
            size.targetScale = new Vector2(200f, 100f);
            size.loop = true;
            size.playOnAwake = true;

            Engine.RunFor(0.5f);
            Assert.InRange(go.transform.localScale.x, 1.8f, 2.2f);
            tween.PauseResumeAnimation(true);
            float paused = go.transform.localScale.x;
            Engine.RunFor(0.5f);
            // While paused, half a second of play leaves the scale unchanged.
            Assert.Equal(paused, go.transform.localScale.x);
            tween.PauseResumeAnimation(false);
            Engine.RunFor(1f);
            // After resuming, the remaining half second ends at 3 and the tween holds there, as it
            // does not loop.
            Assert.Equal(3f, go.transform.localScale.x);
            // The looping width tween keeps the width between its 100 and 200 ends.
            Assert.InRange(((RectTransform)go.transform).sizeDelta.x, 100f, 200f);
        }
    }
}
