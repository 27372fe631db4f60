using Customization;
using UnityEngine;

/// <summary>
/// Applies a body colour preset to each painted part of the car.
/// </summary>
public class BodyColorLoader : PresetLoader
{
	/// <summary>
	/// Reads the body colour preset ID saved for the car.
	/// </summary>
	public override string GetSavedItemID(Customization.CarInventoryItem carSheet, CarStatus car)
	{
		return ManagerCustomization.Instance.GetSavedData(car)[CustomizationModule.BODY_COLOR];
	}

	public override void ApplyPreset(string presetID, CarStatus car, Customization.PresetDatabase presetDatabase)
	{
		// Each painted part of the car takes the preset.
		Customizator.ApplyCarPresetToMaterial(presetDatabase.GetBodyColorByID(presetID), car);
	}

	public BodyColorLoader()
	{
	}
}
