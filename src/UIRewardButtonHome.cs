/*
 * Home button that, on top of the remote visibility handling, titles itself from ad availability,
 * both when availability changes and when the reward settings are applied.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;

public class UIRewardButtonHome : UIRewardButtonRemote {
	protected override void IncentivizedChange(bool available) {
		base.IncentivizedChange(available);
		if (this == null)
			return;

		this.lbTittle.text = (available ? "FREE REWARD" : "NO REWARD");
	}

	protected override void FurtherConfigOnRemoteConfigReady() {
		this.lbTittle.text = (ManagerAds.Instance.IsVideoRewardAvailable() ? "FREE REWARD" : "NO REWARD");
	}

	public UIRewardButtonHome() {
	}

	[Header("HOME INTEGRATION")]
	public TextMeshProUGUI lbTittle;
}
