using System;
using System.Collections.Generic;

/// <summary>
/// The currency a rewarded video pays at each placement: the remote settings' currency_reward.
/// </summary>
public static class RewardSettings
{
	public static Dictionary<UIRewardButton.CurrencyRewardPlacement, int> GetRewardSettings()
	{
		Dictionary<UIRewardButton.CurrencyRewardPlacement, int> settings = new Dictionary<UIRewardButton.CurrencyRewardPlacement, int>();
		foreach (UIRewardButton.CurrencyRewardPlacement placement in Enum.GetValues(typeof(UIRewardButton.CurrencyRewardPlacement)))
			settings[placement] = (int)ManagerAds.Instance.remoteParams.currency_reward;
		return settings;
	}
}
