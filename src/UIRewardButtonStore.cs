/*
 * Store button that, once the reward settings are applied, sets its title to a fixed watch-an-ad
 * prompt.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;

public class UIRewardButtonStore : UIRewardButtonRemote {
	protected override void FurtherConfigOnRemoteConfigReady() {
		this.lbTittle.text = "WATCH AN AD AND GET!";
	}

	public UIRewardButtonStore() {
	}

	[Header("STORE INTEGRATION")]
	public TextMeshProUGUI lbTittle;
}
