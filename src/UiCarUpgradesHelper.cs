using System.Linq;
using UnityEngine;

/// <summary>
/// Finds the objects of the shop's car upgrades.
/// </summary>
public static class UiCarUpgradesHelper
{
	public const string SPOILER_EXTRA_CATEGORY = "spoiler_extra";

	/// <summary>
	/// The skin's mesh made for cars of the tag, or null when the skin has none for them.
	/// </summary>
	public static GameObject GetTheSameUpgradeMesh(CarUpgradeSkinInfo skin, string carTag)
	{
		return skin.thumbGameobject.GetComponentsInChildren<Transform>(true).FirstOrDefault(x => x.CompareTag(carTag))?.gameObject;
	}

	/// <summary>
	/// The place of the wheel among its car's wheels; the car's skin at the same place comes with it.
	/// </summary>
	public static int GetCarUpgradeWheelIndex(CarUpgradeWheelInfo wheel)
	{
		return ShopManager.instance.upgradesCatalog.GetUpgradesForCar(wheel.carID).OfType<CarUpgradeWheelInfo>().ToList().IndexOf(wheel);
	}

	/// <summary>
	/// A copy of the wheel's model on the car.
	/// </summary>
	public static GameObject GetCarWheelUpgradeGameObject(CarUpgradeWheelInfo wheel, Transform car)
	{
		return Object.Instantiate(wheel.thumbGameobject, car);
	}

	/// <summary>
	/// The share of the needed blueprints held, as a whole percentage up to 100: 3 of 6 gives "50%".
	/// </summary>
	public static string CalculateBlueprintsPercentage(int needed, int held)
	{
		return Mathf.FloorToInt(Mathf.Clamp01(NumericalUtils.DivideSafeFloat(held, needed)) * 100f) + "%";
	}
}
