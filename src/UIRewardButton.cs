using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;
using LitJson;

public abstract class UIRewardButton : MonoBehaviour {
	public UIRewardButton.CurrencyRewardPlacement rewardedPlacement;

	private void OnEnable() {
	}

	private void OnDisable() {
	}

	public void ConsumeIncentivized() {
	}

	/// <summary>
	/// Rewards are granted only when CheckScreen accepts the current screen. The PlayerPrefs
	/// "watched" flag is set before the availability update.
	/// </summary>
	private void RewardedEarnedCallback() {
		if (this.CheckScreen(UINavigationManager.Instance.GetCurrentScreen())) {
			this.IncentivizedCompleted();
			this.SpecificIncentivizedCompleted();
			this.SendBreadCrumbReward();
			this.UpdateVideoRewardState();
			this.IncentivizedChange(true);
		}
	}

	protected virtual void SubscriptionEvents() {
		Game.AdsSdk.OnInterstitialAvailabilityUpdated += this.OnScreenShowed;
		Game.AdsSdk.OnInterstitialRewardedAvailabilityUpdated += this.OnIncentivizedChangedState;
		Game.AdsSdk.OnInterstitialRewardedCompleted += this.RewardedEarnedCallback;
	}

	protected virtual void UnsubscriptionEvents() {
		Game.AdsSdk.OnInterstitialAvailabilityUpdated -= this.OnScreenShowed;
		Game.AdsSdk.OnInterstitialRewardedAvailabilityUpdated -= this.OnIncentivizedChangedState;
		Game.AdsSdk.OnInterstitialRewardedCompleted -= this.RewardedEarnedCallback;
	}

	private void OnIncentivizedChangedState(bool available) {
	}

	private void OnScreenShowed(NavScreen screen) {
	}

	protected bool CheckScreen(NavScreen screen) {
		return false;
	}

	protected abstract void IncentivizedChange(bool available);

	protected abstract void SpecificIncentivizedCompleted();

	private void IncentivizedCompleted() {
	}

	private void UpdateVideoRewardState() {
		// The key is "WATCHED_" plus the enum name, so renaming a placement orphans its saved
		// flag.
		PlayerPrefsX.SetBool("WATCHED_" + this.rewardedPlacement.ToString(), true);
	}

	private void SendBreadCrumbReward() {
	}

	/// <summary>
	/// Enum names become PlayerPrefs key parts, so rename them with care.
	/// </summary>
	public enum CurrencyRewardPlacement {
		IAP_shop,
		workshop,
		currency_home,
		daily_reward,
		currency_garage,
		currency_modes,
		currency_pause,
		transporter_x2,
		serie_transporter_x2
	}
}
