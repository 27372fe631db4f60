using TMPro;
using UnityEngine;

public class UIStarterPackSuggest : MonoBehaviour
{
	/// <summary>
	/// TMP_Text accepts both UI and world-space TextMesh Pro labels.
	/// </summary>
	public TMP_Text lbPrice;

	public TMP_Text lbOldPrice;

	private void OnEnable()
	{
		UINavigationManager.ScreenShowed += OnScreenShowed;
		InAppsManager.InAppsAreReady += SetupPrice;
		SetupPrice();
	}

	private void OnDisable()
	{
		UINavigationManager.ScreenShowed -= OnScreenShowed;
		InAppsManager.InAppsAreReady -= SetupPrice;
	}

	/// <summary>
	/// The starter pack's price, and the price of the same pack without its discount.
	/// </summary>
	private void SetupPrice()
	{
		lbPrice.text = InAppsManager.Instance.GetInappByItemID(StoreItem.starter_pack).GetPrice();
		lbOldPrice.text = InAppsManager.Instance.GetInappByItemID(StoreItem.starter_no_discount)?.GetPrice();
	}

	private void OnScreenShowed(NavScreen screen)
	{
		SetupPrice();
	}
}
