/*
 * Button whose amount label and visibility come from the reward settings. Subscribing fills the
 * amount label and runs the subclass hook when the placement has an entry. Availability changes
 * show or hide the contents after a half-second delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;

public abstract class UIRewardButtonRemote : UIRewardButton {
	protected override void SubscriptionEvents() {
		base.SubscriptionEvents();
		// The remote settings are the defaults the game ships, ready from the start.
		this.RemoteConfigReady();
	}

	protected override void UnsubscriptionEvents() {
		if (this == null)
			return;

		base.UnsubscriptionEvents();
	}

	protected void RemoteConfigReady() {
		Dictionary<UIRewardButton.CurrencyRewardPlacement, int> rewardSettings = RewardSettings.GetRewardSettings();
		// Without an entry for this placement, neither the label nor
		// FurtherConfigOnRemoteConfigReady is set up.
		if (rewardSettings.ContainsKey(base.rewardedPlacement)) {
			if (this.lbAmount != null) {
				this.lbAmount.text = "X" + rewardSettings[base.rewardedPlacement];
			}
			this.FurtherConfigOnRemoteConfigReady();
		}
	}

	protected virtual void FurtherConfigOnRemoteConfigReady() {
	}

	protected override void IncentivizedChange(bool available) {
		this.SetVisibility(available);
	}

	protected override void SpecificIncentivizedCompleted() {
	}

	protected void SetVisibility(bool visible) {
		this.Visibility = visible;
		// With no current screen only the flag is stored; a later availability change or screen
		// show applies it.
		if (UINavigationManager.Instance.GetCurrentScreen() == null) {
			return;
		}
		// Cancelling first folds rapid changes into one update that uses the latest flag.
		this.CancelInvoke(nameof(this.DelayedVisibility));
		this.Invoke(nameof(this.DelayedVisibility), 0.5f);
	}

	private void DelayedVisibility() {
		foreach (Collider collider in base.GetComponentsInChildren<Collider>()) {
			// Colliders stay off while the ads manager reports a timeout, even when a video is
			// available.
			collider.enabled = (!ManagerAds.Instance.DidTimeOut() && this.Visibility);
		}
		ScreenUtils.SwitchVisibilityHorizontalSequence(this.Visibility, false, this.Contents, this.InSequence, this.OutSequence);
	}

	protected UIRewardButtonRemote() {
	}

	[Header("REMOTE INTEGRATION")]
	public CanvasGroup Contents;

	public TMPro.TextMeshProUGUI lbAmount;

	public AimSequence InSequence;

	public AimSequence OutSequence;

	private bool Visibility;
}
