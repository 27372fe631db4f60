using System;
using UnityEngine;

/// <summary>
/// An upgrade the shop offers for one car: its category, its model (thumbGameobject) and, while it is on
/// the car on show, the object equipped from the UI.
/// </summary>
[Serializable]
public class CarUpgradesInfo
{
	public string id;
	public CarID carID;
	public string category;
	public GameObject thumbGameobject;
	[NonSerialized] public GameObject equippedFromUI;
}

[Serializable]
public class CarUpgradeSkinInfo : CarUpgradesInfo
{
	/// <summary>
	/// The skin is the one the player's record gives its car.
	/// </summary>
	public bool Equipped => ManagerDAO.Instance.GetCarInfo_Data(carID).skinID == id;
}

[Serializable]
public class CarUpgradeWheelInfo : CarUpgradesInfo
{
}
