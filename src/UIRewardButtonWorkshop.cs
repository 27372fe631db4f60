using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;

public class UIRewardButtonWorkshop : UIRewardButton {
	protected override void IncentivizedChange(bool available) {
	}

	protected override void SpecificIncentivizedCompleted() {
	}

	public UIRewardButtonWorkshop() {
	}

	/// <summary>
	/// Not invoked by this class.
	/// </summary>
	public Action onVideoRewardFinished;
}
