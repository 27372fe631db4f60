using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The garage's car shop: the cars (from ManagerCarInfo), the upgrades catalogue the scene gives it, and
/// the upgrades on the car on show.
/// </summary>
public class ShopManager : Singleton<ShopManager>
{
	[Serializable]
	public class UpgradesCatalog
	{
		public List<CarUpgradesInfo> upgrades = new List<CarUpgradesInfo>();

		public IEnumerable<CarUpgradesInfo> GetUpgradesForCar(CarID carID)
		{
			return upgrades.Where(x => x.carID == carID);
		}
	}

	public UpgradesCatalog upgradesCatalog = new UpgradesCatalog();

	public CarInfo GetCarByID(CarID carID)
	{
		return ManagerCarInfo.Instance.GetCarInfoByCarID(carID);
	}

	/// <summary>
	/// Takes the equipped upgrades of the category (only the given one, when one is given) off the car.
	/// </summary>
	public void UnequipItem(string category, CarUpgradesInfo item, Action onUnequipped)
	{
		foreach (CarUpgradesInfo upgrade in upgradesCatalog.upgrades)
		{
			if (upgrade.category != category || item != null && upgrade != item || upgrade.equippedFromUI == null)
				continue;
			upgrade.equippedFromUI.SetActive(false);
			upgrade.equippedFromUI = null;
		}
		onUnequipped?.Invoke();
	}

	/// <summary>
	/// Paints each car on show with its saved colour, or its default one while it has none.
	/// </summary>
	public void ApplyStylesToVisuals()
	{
		foreach (CarStatus car in FindObjectsOfType<CarStatus>())
		{
			if (car.colorMesh == null || car.carInfo == null)
				continue;
			Color saved = car.carInfo.carPersistentData.carBodyColor;
			car.ApplyColor(saved != default ? saved : car.carInfo.defaultCarPaintColor);
		}
	}
}
