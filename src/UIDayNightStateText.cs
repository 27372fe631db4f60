using System;
using DigitalRuby.Tween;
using WELDALOR;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the name of the day/night phase, fading the text out, swapping it, fading it in, then
/// fading it out after a pause.
/// </summary>
public class UIDayNightStateText : MonoBehaviour
{
	private void OnEnable()
	{
		// Subscribed on enable and removed on disable so a disabled text never receives cycle
		// events; both flavours of the cycle event share this one text.
		ActionPhaseLogic.Instance.aim_time.onCycleChanged += this.OnDayNightStateChaned;
		ActionPhaseLogic.Instance.aim_time.onCycleChangedHD += this.OnDayNightStateChanedHD;
	}

	private void OnDisable()
	{
		ActionPhaseLogic.Instance.aim_time.onCycleChanged -= this.OnDayNightStateChaned;
		ActionPhaseLogic.Instance.aim_time.onCycleChangedHD -= this.OnDayNightStateChanedHD;
	}

	private void OnDayNightStateChaned(DayNightManager.DayNightState state)
	{
		FloatTween floatTween = new FloatTween();
		// Fades from the current alpha rather than from 1, so a change that arrives mid-fade does
		// not make the text jump.
		floatTween.Setup(this.cycle_text.color.a, 0f, 0.5f, new FloatTween.ProgressCallback(this.TweenText), null);
		floatTween.AddOnCompletedCallback(delegate(ITween key)
		{
			// The text is swapped only once alpha has reached 0, so the change is never visible.
			this.cycle_text.text = DayNightManager.NextStateToStr(state);
		});
		floatTween.AddOnCompletedCallback(delegate(ITween key)
		{
			new FloatTween().Setup(this.cycle_text.color.a, 1f, 0.5f, new FloatTween.ProgressCallback(this.TweenText), null);
		});
		// Chained fade-in, 0.5 s, then a 2 s hold and a 0.5 s fade-out: roughly 3.5 s from event
		// to hidden text.
		floatTween.ContinueWith(new FloatTween().Setup(this.cycle_text.color.a, 1f, 0.5f, new FloatTween.ProgressCallback(this.TweenText), null));
		floatTween.WaitThen(new TimeSpan(0, 0, 2));
		floatTween.ContinueWith(new FloatTween().Setup(this.cycle_text.color.a, 0f, 0.5f, new FloatTween.ProgressCallback(this.TweenText), null));
		floatTween.Start();
	}

	/// <summary>
	/// Same sequence as the handler above, but the label comes from the instance method on aim_time
	/// instead of the static helper.
	/// </summary>
	private void OnDayNightStateChanedHD(DayNightManagerHD.DayNightState state)
	{
		FloatTween floatTween = new FloatTween();
		floatTween.Setup(this.cycle_text.color.a, 0f, 0.5f, new FloatTween.ProgressCallback(this.TweenText), null);
		floatTween.AddOnCompletedCallback(delegate(ITween key)
		{
			this.cycle_text.text = ActionPhaseLogic.Instance.aim_time.NextStateToStr(state);
		});
		floatTween.AddOnCompletedCallback(delegate(ITween key)
		{
			new FloatTween().Setup(this.cycle_text.color.a, 1f, 0.5f, new FloatTween.ProgressCallback(this.TweenText), null);
		});
		floatTween.ContinueWith(new FloatTween().Setup(this.cycle_text.color.a, 1f, 0.5f, new FloatTween.ProgressCallback(this.TweenText), null));
		floatTween.WaitThen(new TimeSpan(0, 0, 2));
		floatTween.ContinueWith(new FloatTween().Setup(this.cycle_text.color.a, 0f, 0.5f, new FloatTween.ProgressCallback(this.TweenText), null));
		floatTween.Start();
	}

	/// <summary>
	/// Shows the label of the state that follows the current one, without any fade.
	/// </summary>
	public void NextCycle()
	{
		this.cycle_text.text = DayNightManager.NextStateToStr(DayNightManager.GetNextState());
	}

	/// <summary>
	/// A fade's progress: the text's alpha.
	/// </summary>
	private void TweenText(float alpha)
	{
		Color color = this.cycle_text.color;
		color.a = alpha;
		this.cycle_text.color = color;
	}

	public Text cycle_text;
}
