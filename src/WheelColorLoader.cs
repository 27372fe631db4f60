/*
 * Reads the wheel colour preset ID saved for a car and applies the matching wheel colour from the
 * preset database to the car's wheels.
 */
using Customization;
using UnityEngine;

public class WheelColorLoader : PresetLoader
{
	public override string GetSavedItemID(Customization.CarInventoryItem carSheet, CarStatus car)
	{
		return ManagerCustomization.Instance.GetSavedData(car)[CustomizationModule.WHEEL_COLOR];
	}

	public override void ApplyPreset(string presetID, CarStatus car, Customization.PresetDatabase presetDatabase)
	{
		Customizator.ApplyWheelPresetToMaterial(presetDatabase.GetWheelColorByID(presetID), car);
	}

	public WheelColorLoader()
	{
	}
}
