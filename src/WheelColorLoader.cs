using Customization;
using UnityEngine;

/// <summary>
/// Like WheelLoader, but keeps the wheel's current material and changes only the colours.
/// </summary>
public class WheelColorLoader : PresetLoader
{
	public override string GetSavedItemID(Customization.CarInventoryItem carSheet, CarStatus car)
	{
		return carSheet.v1.wheelColorPreset;
	}

	public override void ApplyPreset(string presetID, CarStatus car, Customization.PresetDatabase presetDatabase)
	{
		WheelPreset wheelPreset = presetDatabase.GetWheelPreset((CarType)car.carData.id, presetID);
		if (wheelPreset != null)
		{
			// The back-right wheel asset supplies both the material path and the default paint;
			// any missing lookup leaves the wheel unchanged.
			WheelAssetsDatabasePayload.AssetData asset = car.Customization.CurrentPreset.wheels.Store.Preset.wheelMaterialsDatabase.GetAsset(WheelLocation.BackRight);
			if (asset != null)
			{
				CarsCustomizer.WheelMaterialsDatabase.Asset asset2 = CarsCustomizer.WheelMaterialsDatabase.FindAsset(asset.MaterialPath);
				if (asset2 != null)
				{
					this.SetPolychromicMaterial(wheelPreset.red1, wheelPreset.red2, wheelPreset.blue1, wheelPreset.blue2, asset.DefaultPaint, asset2.material);
				}
			}
		}
	}

	public WheelColorLoader()
	{
	}
}
