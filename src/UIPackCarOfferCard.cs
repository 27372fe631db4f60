using System;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A carousel card, so it is shown only while IsActive reports true.
/// </summary>
public class UIPackCarOfferCard : UIEconomyScrollElement
{
	public Image spCar;

	public TextMeshProUGUI lbTimer;

	public TextMeshProUGUI lbPrice;

	public TextMeshProUGUI lbPriceOld;

	public TextMeshProUGUI lbCurrency;

	private string currencyFormat;

	private TimeSpan timeSpan;

	/// <summary>
	/// Kept as a field so the countdown text can reuse one builder across timer ticks.
	/// </summary>
	private StringBuilder counterFormatted;

	/// <summary>
	/// The card offers the starter pack until it is bought or the offer's time runs out.
	/// </summary>
	public override bool IsActive()
	{
		return !ManagerDAO.Instance.PlayerInfo.starterPackConsumed && TimeManagerImpl.instance.timeDataInfo.IsStartPackActive();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		UINavigationManager.ScreenShowed += OnScreenShowed;
		TimeManager.OnElapsedTime += OnElapsedTime;
		SetupPrice();
		OnElapsedTime(0f);
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		UINavigationManager.ScreenShowed -= OnScreenShowed;
		TimeManager.OnElapsedTime -= OnElapsedTime;
	}

	private void OnScreenShowed(NavScreen screen)
	{
		SetupPrice();
	}

	/// <summary>
	/// The pack's price, its price without discount and its credits.
	/// </summary>
	private void SetupPrice()
	{
		InAppStarterPack starter = InAppsManager.Instance.inappsQuery.GetStarterPack();
		currencyFormat = "N0";
		lbPrice.text = starter.GetPrice();
		lbPriceOld.text = InAppsManager.Instance.GetInappByItemID(StoreItem.starter_no_discount)?.GetPrice();
		lbCurrency.text = starter.currency.ToString(currencyFormat);
	}

	/// <summary>
	/// The time left of the offer.
	/// </summary>
	private void OnElapsedTime(float elapsedTime)
	{
		timeSpan = TimeManagerImpl.instance.timeDataInfo.RemainingStarterPackTime();
		counterFormatted = (counterFormatted ?? new StringBuilder()).Clear().AppendFormat("{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
		lbTimer.text = counterFormatted.ToString();
	}

	/// <summary>
	/// Opens the starter pack offer, bought from the main menu's carousel.
	/// </summary>
	public void ClickAction()
	{
		UINavigationManager.Instance.ShowPopUp<UIStarterPackPopUp>().Setup(InAppsManager.Placements_Purchase.scroll_main_menu);
	}
}
