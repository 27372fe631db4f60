/*
 * Daily-reward doubling button: after the base reward, it asks the reward box screen, when there
 * is one, to set up with a callback that refreshes the linked daily reward view. It also listens
 * for localization changes while enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;
using LitJson;

public class UIRewardButtonDailyX2 : UIRewardButton {
	protected override void SubscriptionEvents() {
		base.SubscriptionEvents();
		LocalizationManager.OnLocalized += this.LocalizationChange;
	}

	protected override void UnsubscriptionEvents() {
		// Skips unsubscribing when the Unity object is already destroyed.
		if (this == null)
			return;

		base.UnsubscriptionEvents();
		LocalizationManager.OnLocalized -= this.LocalizationChange;
	}

	protected override void SpecificIncentivizedCompleted() {
		UIRewardBox screen = UINavigationManager.Instance.GetScreen<UIRewardBox>();
		if (screen != null) {
			screen.SetupWithSignal(delegate {
				this.DailyReference.Refresh();
			});
		}
	}

	protected override void IncentivizedChange(bool available) {
	}

	private void LocalizationChange() {
	}

	public UIRewardButtonDailyX2() {
	}

	[Header("CUSTOM INTEGRATION")]
	public TextMeshProUGUI lbMainText;

	public UIDailyReward DailyReference;
}
