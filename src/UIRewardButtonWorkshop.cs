/*
 * Workshop button whose one extra reward step calls onVideoRewardFinished if assigned; it ignores
 * changes in ad availability.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIRewardButtonWorkshop : UIRewardButton {
	protected override void IncentivizedChange(bool available) {
	}

	protected override void SpecificIncentivizedCompleted() {
		if (this.onVideoRewardFinished != null)
			this.onVideoRewardFinished();
	}

	public UIRewardButtonWorkshop() {
	}

	public Action onVideoRewardFinished;
}
