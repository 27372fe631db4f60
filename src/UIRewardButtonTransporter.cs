/*
 * Transporter button whose only extra reward step is invoking onVideoRewardFinished when it is
 * set; availability changes leave it untouched.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIRewardButtonTransporter : UIRewardButton {
	protected override void IncentivizedChange(bool available) {
	}

	protected override void SpecificIncentivizedCompleted() {
		if (this.onVideoRewardFinished != null)
			this.onVideoRewardFinished();
	}

	public UIRewardButtonTransporter() {
	}

	public Action onVideoRewardFinished;
}
