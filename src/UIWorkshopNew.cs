using System;
using System.Collections.Generic;
using Customization;
using UnityEngine;

/// <summary>
/// The workshop: the player's selected car, shown in the garage, and the body paint, wheels, wheel
/// paint and skin tried on it. The tab row hands each chosen item here, which buys it for the car (ManagerCustomization:
/// paid for once, saved on the car's record) and puts it on; each says whether the car took it. The screen the garage's
/// Customize opens (ScreenID.Customization): it opens on the car with its first tab.
/// </summary>
public class UIWorkshopNew : NavScreen
{
	public UIWorkshopTabs tabs;

	public override void ConfigureTopBars() { }

	/// <summary>
	/// Where, and how large, each wheel's icon sits in the row.
	/// </summary>
	public Dictionary<WheelID, Transform> wheelIconPositions = new Dictionary<WheelID, Transform>();
	public Dictionary<WheelID, Transform> wheelIconScales = new Dictionary<WheelID, Transform>();

	public CarID currentCarID { get { return ManagerDAO.Instance.PlayerInfo.selectedCar; } }

	/// <summary>
	/// The items tried on the car so far; null until one is chosen, and again each time the workshop opens, so it opens
	/// on the car's own saved items.
	/// </summary>
	public CarMaterialPreset currentBodyPreset { get; private set; }
	public string currentWheel { get; private set; }
	public WheelMaterialPreset currentWheelPreset { get; private set; }
	public SkinPreset currentSkinPreset { get; private set; }

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		currentBodyPreset = null; currentWheel = null; currentWheelPreset = null; currentSkinPreset = null;
		tabs.Init();
		tabs.SetCurrentCarID(currentCarID);
		tabs.SetActiveTab(tabs.moduleButtons[0].module, true);
		callback(this);
	}

	private CarStatus Car
	{
		get { return FindObjectOfType<GarageDummiesReferences>().GetCarStatusByID(currentCarID); }
	}

	public bool SetColor(CarMaterialPreset preset)
	{
		if (!ManagerCustomization.Instance.PaintItem(Car, CustomizationModule.BODY_COLOR, preset.id, true)) return false;
		currentBodyPreset = preset;
		return true;
	}

	public bool SetWheels(WheelID wheel)
	{
		if (!ManagerCustomization.Instance.PaintItem(Car, CustomizationModule.WHEEL, wheel.ToString(), true)) return false;
		currentWheel = wheel.ToString();
		return true;
	}

	public bool SetWheels(WheelMaterialPreset preset)
	{
		if (!ManagerCustomization.Instance.PaintItem(Car, CustomizationModule.WHEEL_COLOR, preset.id, true)) return false;
		currentWheelPreset = preset;
		return true;
	}

	public bool SetSkin(SkinPreset preset)
	{
		if (!ManagerCustomization.Instance.PaintItem(Car, CustomizationModule.SKIN, preset.skinID, true)) return false;
		currentSkinPreset = preset;
		return true;
	}
}
