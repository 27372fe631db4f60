using Customization;
using UnityEngine;

/// <summary>
/// Puts the wheel of the preset ID on the car.
/// </summary>
public class WheelLoader : PresetLoader
{
	public override string GetSavedItemID(Customization.CarInventoryItem carSheet, CarStatus car)
	{
		return ManagerCustomization.Instance.GetSavedData(car)[CustomizationModule.WHEEL];
	}

	public override void ApplyPreset(string presetID, CarStatus car, Customization.PresetDatabase presetDatabase)
	{
		Customizator.ApplyWheelsOnCar(presetID, car, false);
	}

	public WheelLoader()
	{
	}
}
