using Customization;
using UnityEngine;

/// <summary>
/// Loads the skin of the preset ID on the car.
/// </summary>
public class SkinLoader : PresetLoader
{
	public override string GetSavedItemID(Customization.CarInventoryItem carSheet, CarStatus car)
	{
		return ManagerCustomization.Instance.GetSavedData(car)[CustomizationModule.SKIN];
	}

	public override void ApplyPreset(string presetID, CarStatus car, Customization.PresetDatabase presetDatabase)
	{
		Customizator.ApplySkinToMaterial(presetDatabase.GetSkinByID(presetID), car, false);
	}

	public SkinLoader()
	{
	}
}
