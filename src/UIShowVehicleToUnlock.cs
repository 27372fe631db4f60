/*
 * Builds the garage's virtual preview of one car. It clears the car rigs, pedestrians, traffic and
 * pools, then places the preview car and works out its suspension limits from a wheel. It then
 * equips the car's skin upgrades and equipped wheel upgrades, and applies the styles. Init takes
 * the car, and Awake calls it with a default.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class UIShowVehicleToUnlock : MonoBehaviour
{
	public CarID carID;

	public bool goToCustomize;

	/// <summary>
	/// Always starts by showing ZALDENEX.
	/// </summary>
	private void Awake()
	{
		this.Init(CarID.ZALDENEX, false);
	}

	public void Init(CarID carID, bool goToCustomize = false)
	{
		this.carID = carID;
		this.goToCustomize = goToCustomize;
		Singleton<GameDownloadManager>.instance.tryToUnlockCar = false;
		NavScreen garageScreen = (NavScreen)UINavigationManager.instance.FindScreen(ScreenID.Garage);
		UIGarage garage = garageScreen.GetComponent<UIGarage>();
		CarInfo carByID = garage.shopManager.GetCarByID(carID);
		// The rigs, the spawned people and traffic, the pools and every object tagged PrefabPool
		// are all removed before the preview is set up.
		garage.createVirtualCarMode.ClearCarRigs();
		Pedestrian.ClearInstances();
		TrafficCar.ClearInstances();
		AbstractSpawnablePooling.ClearAllPools();
		garage.createVirtualCarMode.enabled = true;
		foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("PrefabPool"))
		{
			Destroy(gameObject);
		}
		GameObject currentVirtualCarPreview = garage.createVirtualCarMode.GetCurrentVirtualCarPreview();
		// The preview sits at the world origin, turned 160 degrees about the vertical axis.
		currentVirtualCarPreview.transform.position = Vector3.zero;
		currentVirtualCarPreview.transform.rotation = Quaternion.Euler(0f, 160f, 0f);
		Transform transform = currentVirtualCarPreview.transform.Find("WheelFrontRight");
		// The front-right wheel's local position and its tyre collider's extents, scaled by the
		// wheel's local scale, feed CalculateSuspensionLimit. The two values it returns go to
		// every EquippedUpgrade call below.
		Vector3 mesh_half_size = transform.localPosition;
		Vector3 vector = transform.Find("tyre").GetComponent<MeshCollider>().bounds.extents;
		vector = Vector3.Scale(transform.localScale, vector);
		Tuple<float, float> tuple = garage.createVirtualCarMode.CalculateSuspensionLimit(mesh_half_size, vector, 0.8f);
		foreach (CarUpgradesInfo carUpgradesInfo in garage.shopManager.upgradesCatalog.GetUpgradesForCar(carID))
		{
			if (carUpgradesInfo is CarUpgradeSkinInfo)
			{
				CarUpgradeSkinInfo carUpgradeSkinInfo = carUpgradesInfo as CarUpgradeSkinInfo;
				if (carUpgradeSkinInfo.thumbGameobject != null)
				{
					// equippedFromUI is assigned for each skin that has a thumbnail, and becomes
					// null when no mesh matches the preview's tag. Only a non-null result is
					// equipped.
					carUpgradesInfo.equippedFromUI = UiCarUpgradesHelper.GetTheSameUpgradeMesh(carUpgradeSkinInfo, currentVirtualCarPreview.tag);
					if (carUpgradesInfo.equippedFromUI != null)
					{
						this.EquippedUpgrade(carUpgradeSkinInfo, tuple.Item1, tuple.Item2);
					}
				}
			}
		}
		// The extra spoiler category is unequipped after the skin pass and before the wheel pass.
		ShopManager.instance.UnequipItem(UiCarUpgradesHelper.SPOILER_EXTRA_CATEGORY, null, null);
		foreach (CarUpgradesInfo carUpgradesInfo2 in garage.shopManager.upgradesCatalog.GetUpgradesForCar(carID))
		{
			if (carUpgradesInfo2 is CarUpgradeWheelInfo)
			{
				CarUpgradeWheelInfo carUpgradeWheelInfo = carUpgradesInfo2 as CarUpgradeWheelInfo;
				int carUpgradeWheelIndex = UiCarUpgradesHelper.GetCarUpgradeWheelIndex(carUpgradeWheelInfo);
				// A wheel is equipped only when its index falls inside the car's skins list and
				// that entry is Equipped. For example, index 3 with three skins fails the bounds
				// check and the wheel is skipped.
				if (carUpgradeWheelInfo.thumbGameobject != null && carUpgradeWheelIndex < carByID.CarSkinsInfo.Count && carByID.CarSkinsInfo[carUpgradeWheelIndex].Equipped)
				{
					carUpgradesInfo2.equippedFromUI = UiCarUpgradesHelper.GetCarWheelUpgradeGameObject(carUpgradesInfo2 as CarUpgradeWheelInfo, currentVirtualCarPreview.transform);
					this.EquippedUpgrade(carUpgradeWheelInfo, tuple.Item1, tuple.Item2);
				}
			}
		}
		// Styles, car status and the shader are applied only after every upgrade is in place. The
		// float flag is set when the preview has a CarStatus.
		garage.shopManager.ApplyStylesToVisuals();
		this.ConfigureCarStatus(carByID);
		garageScreen.GetComponentInChildren<ChangeClippingOnWarning>().ReloadRayShader();
		CarStatus component = currentVirtualCarPreview.GetComponent<CarStatus>();
		if (component != null)
		{
			component.shouldFloat = true;
		}
	}
}
