using CustomizationTypeProvider;
using UnityEngine;

/// <summary>
/// Loads the skin sheet found for the car type and preset ID.
/// </summary>
public class SkinLoader : PresetLoader
{
	public override string GetSavedItemID(Customization.CarInventoryItem carSheet, CarStatus car)
	{
		return carSheet.v1.skinID;
	}

	public override void ApplyPreset(string presetID, CarStatus car, Customization.PresetDatabase presetDatabase)
	{
		car.LoadSkin(presetDatabase.GetSkinSheet((CarType)car.carData.id, presetID));
	}

	public SkinLoader()
	{
	}
}
