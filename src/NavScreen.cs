using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for full screens; subclasses must supply ConfigureTopBars, and NoScreensToShowOnBack is an
/// optional hook that does nothing by default.
/// </summary>
public abstract class NavScreen : NavPanel {
	/// <summary>
	/// Values are explicit ints, so reordering or renumbering changes any serialized or compared
	/// state.
	/// </summary>
	public enum NavScreenlState : int {
		Disabled = 0,
		WantToShow = 1,
		SetUp = 2,
		PreShow = 3,
		Enabled = 4
	}
	/// <summary>
	/// Serializable so each enter or exit sequence and its related screens can be edited in the
	/// inspector.
	/// </summary>
	[Serializable]
	public class ScreenSequence {
		public AimSequence sequence;
		public List<NavScreen> relatedScreens;
	}
	public TopbarSequenceType topBarSequenceType;
	public NavTopBar[] topBars;
	[HideInInspector]
	public NavScreenlState screenState;
	public List<ScreenSequence> inSequences;
	public List<ScreenSequence> outSequences;
	public AimSequence introSequence;
	public AimSequence defaultInSequence;
	public AimSequence defaultOutSequence;
	private Action<NavScreen> postShow_callback;
	private AimSequence enterSequence;
	private AimSequence outSequence;
	public NavTopBar[] Bars { get { return topBars; } set { topBars = value; } }
	public abstract void ConfigureTopBars();
	public virtual void NoScreensToShowOnBack() {
	}
	protected virtual void Start() {
	}
	/// <summary>
	/// True while the screen is driven with a D-pad; it then selects the button given below.
	/// </summary>
	protected bool isNavigatingWithDPad;
	protected virtual UnityEngine.UI.Selectable GetButtonToSelectWithEventSystem() {
		return null;
	}
	/// <summary>
	/// Each Configure step hands the screen on through its callback; the navigation waits for it.
	/// </summary>
	public virtual void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback) {
		ConfigureTopBars();
		callback?.Invoke(this, topBars);
	}
	public virtual void ConfigurePreShow(Action<NavScreen> callback) {
		callback?.Invoke(this);
	}
	public virtual void ConfigurePostShow(Action<NavScreen> callback) {
		callback?.Invoke(this);
	}
	public virtual void ConfigurePreHide(Action<NavScreen> callback) {
		callback?.Invoke(this);
	}
	/// <summary>
	/// The in sequence related to the screen it comes from: the intro when it comes from none, else
	/// the default one.
	/// </summary>
	public AimSequence GetInSequence(NavScreen from) {
		enterSequence = FindSequence(inSequences, from) ?? (from == null && introSequence != null ? introSequence : defaultInSequence);
		return enterSequence;
	}
	public AimSequence GetOutSequence(NavScreen to) {
		outSequence = FindSequence(outSequences, to) ?? defaultOutSequence;
		return outSequence;
	}
	private static AimSequence FindSequence(List<ScreenSequence> sequences, NavScreen related) {
		if (sequences == null || related == null)
			return null;
		ScreenSequence found = sequences.Find(s => s.relatedScreens != null && s.relatedScreens.Contains(related));
		return found != null ? found.sequence : null;
	}
}
