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
	public abstract void ConfigureTopBars();
	public virtual void NoScreensToShowOnBack() {
	}
}
