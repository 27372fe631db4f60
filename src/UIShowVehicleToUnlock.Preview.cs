using UnityEngine;

public partial class UIShowVehicleToUnlock
{
	private GameObject Preview => ((NavScreen)UINavigationManager.instance.FindScreen(ScreenID.Garage)).GetComponent<UIGarage>().createVirtualCarMode.GetCurrentVirtualCarPreview();

	/// <summary>
	/// Puts the upgrade's object on the car on show (a copy, when it is not part of the car yet) and shows
	/// it; a wheel sits between the suspension limits.
	/// </summary>
	private void EquippedUpgrade(CarUpgradesInfo upgrade, float suspensionMin, float suspensionMax)
	{
		Transform car = Preview.transform;
		if (!upgrade.equippedFromUI.transform.IsChildOf(car))
			upgrade.equippedFromUI = Instantiate(upgrade.equippedFromUI, car);
		if (upgrade is CarUpgradeWheelInfo)
		{
			Vector3 position = upgrade.equippedFromUI.transform.localPosition;
			position.y = Mathf.Clamp(position.y, suspensionMin, suspensionMax);
			upgrade.equippedFromUI.transform.localPosition = position;
		}
		upgrade.equippedFromUI.SetActive(true);
	}

	/// <summary>
	/// The car on show takes the car's state: owned, or else locked unless it can be claimed. A car the
	/// catalogue lacks is locked.
	/// </summary>
	private void ConfigureCarStatus(CarInfo car)
	{
		CarStatus status = Preview.GetComponent<CarStatus>();
		status.owned = car != null && car.IsOwned();
		status.locked = !status.owned && (car == null || !car.IsReadyToClaim());
	}
}
