using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Derives from UIEconomyScrollElement and overrides its IsActive, OnEnable and OnDisable.
/// </summary>
public class UIDailyCard : UIEconomyScrollElement
{
	/// <summary>
	/// Shown while the daily calendar has days left to claim.
	/// </summary>
	public override bool IsActive()
	{
		return !ManagerRewards.Instance.AreEverythingClaimed();
	}

	/// <summary>
	/// Opens the daily reward calendar.
	/// </summary>
	public void ClickAction()
	{
		UINavigationManager.Instance.ShowPopUp<UIDailyReward>();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		UINavigationManager.ScreenShowed += OnScreenShowed;
		ManagerRewards.OnDailyRewardClaim += OnDailyRewardClaim;
		UpdateCardState();
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		UINavigationManager.ScreenShowed -= OnScreenShowed;
		ManagerRewards.OnDailyRewardClaim -= OnDailyRewardClaim;
	}

	private void OnScreenShowed(NavScreen screen)
	{
		UpdateCardState();
	}

	/// <summary>
	/// The days left to claim, and the reward of the day to claim next: its car or its coins.
	/// </summary>
	public void UpdateCardState()
	{
		DailyRewardInfo[] daysLeft = ManagerRewards.Instance.dailyRewards.Where(day => day.CheckDailyReward() != DailyRewardStatus.AlreadyClaimed).ToArray();
		DailyRewardInfo next = daysLeft.FirstOrDefault();
		lbDaysToClaim.text = daysLeft.Length.ToString();
		carComponents.SetActive(next != null && next.IsCar);
		coinsComponents.SetActive(next != null && !next.IsCar);
		if (next != null)
			coinsAmount.text = next.currentRewardPrice.currency.ToString();
	}

	/// <summary>
	/// Receives a coin amount and a car id, which match the coin and car component groups below.
	/// </summary>
	public void OnDailyRewardClaim(int currency, CarID id)
	{
		UpdateCardState();
	}

	public UIDailyCard()
	{
	}

	public TextMeshProUGUI lbDaysToClaim;

	/// <summary>
	/// Two component groups, one for a car reward and one for coins.
	/// </summary>
	public GameObject carComponents;

	public GameObject coinsComponents;

	public TextMeshProUGUI coinsAmount;
}
