using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Derives from UIEconomyScrollElement and overrides its IsActive, OnEnable and OnDisable.
/// </summary>
public class UIDailyCard : UIEconomyScrollElement
{
	public override bool IsActive()
	{
		return default(bool);
	}

	public void ClickAction()
	{
	}

	protected override void OnEnable()
	{
	}

	protected override void OnDisable()
	{
	}

	private void OnScreenShowed(NavScreen screen)
	{
	}

	public void UpdateCardState()
	{
	}

	/// <summary>
	/// Receives a coin amount and a car id, which match the coin and car component groups below.
	/// </summary>
	public void OnDailyRewardClaim(int currency, CarID id)
	{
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
