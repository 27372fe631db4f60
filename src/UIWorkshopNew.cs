using System.Collections.Generic;
using Customization;
using UnityEngine;

/// <summary>
/// The workshop: the player's selected car, shown in the garage, and the body paint, wheels, wheel
/// paint and skin tried on it. The tab row hands each chosen item here, which buys it for the car (ManagerCustomization:
/// paid for once, saved on the car's record) and puts it on.
/// </summary>
public class UIWorkshopNew : MonoBehaviour
{
	/// <summary>
	/// Where, and how large, each wheel's icon sits in the row.
	/// </summary>
	public Dictionary<WheelID, Transform> wheelIconPositions = new Dictionary<WheelID, Transform>();
	public Dictionary<WheelID, Transform> wheelIconScales = new Dictionary<WheelID, Transform>();

	public CarID currentCarID { get { return ManagerDAO.Instance.PlayerInfo.selectedCar; } }

	/// <summary>
	/// The items tried on the car so far; null until one is chosen.
	/// </summary>
	public CarMaterialPreset currentBodyPreset { get; private set; }
	public string currentWheel { get; private set; }
	public WheelMaterialPreset currentWheelPreset { get; private set; }
	public SkinPreset currentSkinPreset { get; private set; }

	private CarStatus Car
	{
		get { return FindObjectOfType<GarageDummiesReferences>().GetCarStatusByID(currentCarID); }
	}

	public void SetColor(CarMaterialPreset preset)
	{
		currentBodyPreset = preset;
		ManagerCustomization.Instance.PaintItem(Car, CustomizationModule.BODY_COLOR, preset.id, true);
	}

	public void SetWheels(WheelID wheel)
	{
		currentWheel = wheel.ToString();
		ManagerCustomization.Instance.PaintItem(Car, CustomizationModule.WHEEL, currentWheel, true);
	}

	public void SetWheels(WheelMaterialPreset preset)
	{
		currentWheelPreset = preset;
		ManagerCustomization.Instance.PaintItem(Car, CustomizationModule.WHEEL_COLOR, preset.id, true);
	}

	public void SetSkin(SkinPreset preset)
	{
		currentSkinPreset = preset;
		ManagerCustomization.Instance.PaintItem(Car, CustomizationModule.SKIN, preset.skinID, true);
	}
}
