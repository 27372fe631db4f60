/*
 * Base for rewarded-video buttons: while enabled, a button listens for screen shows, ad
 * availability and reward events, and it drops them when disabled. A reward applies only to a
 * button under the current screen. It adds the placement's currency from RewardSettings and saves
 * the player, then runs the subclass hook, fires analytics, stores a per-placement watched flag
 * and reports the video as available. Subclasses decide how availability is shown and what else a
 * reward does.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;

public abstract class UIRewardButton : MonoBehaviour {
	public UIRewardButton.CurrencyRewardPlacement rewardedPlacement;

	private void OnEnable() {
		this.SubscriptionEvents();
	}

	private void OnDisable() {
		this.UnsubscriptionEvents();
	}

	public void ConsumeIncentivized() {
		ManagerAds.Instance.TriggerRewarded();
	}

	private void RewardedEarnedCallback() {
		// Every enabled button hears each reward, so this check keeps buttons on other screens
		// from paying out too.
		if (this.CheckScreen(UINavigationManager.Instance.GetCurrentScreen())) {
			this.IncentivizedCompleted();
			this.SpecificIncentivizedCompleted();
			this.SendBreadCrumbReward();
			this.UpdateVideoRewardState();
			this.IncentivizedChange(true);
		}
	}

	protected virtual void SubscriptionEvents() {
		UINavigationManager.ScreenShowed += this.OnScreenShowed;
		ManagerAds.OnIncentivizedChangedState += this.OnIncentivizedChangedState;
		ManagerAds.OnRewardedEarned += this.RewardedEarnedCallback;
	}

	protected virtual void UnsubscriptionEvents() {
		UINavigationManager.ScreenShowed -= this.OnScreenShowed;
		ManagerAds.OnIncentivizedChangedState -= this.OnIncentivizedChangedState;
		ManagerAds.OnRewardedEarned -= this.RewardedEarnedCallback;
	}

	private void OnIncentivizedChangedState(bool available) {
		this.IncentivizedChange(available);
	}

	private void OnScreenShowed(NavScreen screen) {
		if (this.CheckScreen(screen))
			this.IncentivizedChange(ManagerAds.Instance.IsVideoRewardAvailable());
	}

	/// <summary>
	/// True when the button is on the given screen.
	/// </summary>
	protected bool CheckScreen(NavScreen screen) {
		// IsChildOf also holds when the button's transform is the screen's own.
		return screen != null && this.transform.IsChildOf(screen.transform);
	}

	protected abstract void IncentivizedChange(bool available);

	protected abstract void SpecificIncentivizedCompleted();

	private void IncentivizedCompleted() {
		// The dictionary indexer throws if the placement has no entry in the settings.
		ManagerDAO.Instance.PlayerInfo.totalCurrency += RewardSettings.GetRewardSettings()[this.rewardedPlacement];
		ManagerDAO.Instance.SavePlayerInfo();
	}

	private void UpdateVideoRewardState() {
		// The key is WATCHED_ plus the enum name, for example WATCHED_currency_home.
		PlayerPrefs.SetInt("WATCHED_" + this.rewardedPlacement.ToString(), 1);
	}

	private void SendBreadCrumbReward() {
		ManagerAnalytics.Instance.FireRewardedVideo(this.rewardedPlacement.ToString());
	}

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
