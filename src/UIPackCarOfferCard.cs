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

	public override bool IsActive()
	{
		// As written this returns false, so the card reports itself inactive.
		return default(bool);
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

	private void SetupPrice()
	{

	}

	private void OnElapsedTime(float elapsedTime)
	{

	}

	public void ClickAction()
	{

	}
}
