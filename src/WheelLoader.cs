using CustomizationTypeProvider;
using Customization;
using UnityEngine;

/// <summary>
/// Applies a wheel preset, whose material and colours both come from the preset.
/// </summary>
public class WheelLoader : PresetLoader
{
	/// <summary>
	/// Falls back to a text ID built from the wheel model ID when no wheel preset is stored.
	/// </summary>
	public override string GetSavedItemID(Customization.CarInventoryItem carSheet, CarStatus car)
	{
		if (!string.IsNullOrEmpty(carSheet.v1.wheelPreset))
		{
			return carSheet.v1.wheelPreset;
		}
		return WheelModelExtensions.ParseModelToTextID((CarType)car.carData.id, carSheet.wheelModelID);
	}

	/// <summary>
	/// The back-right wheel's asset supplies the default paint; an unknown preset gets a fixed
	/// material and fixed colours.
	/// </summary>
	public override void ApplyPreset(string presetID, CarStatus car, Customization.PresetDatabase presetDatabase)
	{
		WheelPreset wheelPreset = presetDatabase.GetWheelPreset((CarType)car.carData.id, presetID);
		if (wheelPreset != null)
		{
			WheelAssetsDatabasePayload.AssetData asset = car.Customization.CurrentPreset.wheels.Store.Preset.wheelMaterialsDatabase.GetAsset(WheelLocation.BackRight);
			if (asset != null)
			{
				CarsCustomizer.WheelMaterialsDatabase.Asset asset2 = CarsCustomizer.WheelMaterialsDatabase.FindAsset(wheelPreset.materialPath);
				if (asset2 != null)
				{
					this.SetPolychromicMaterial(wheelPreset.red1, wheelPreset.red2, wheelPreset.blue1, wheelPreset.blue2, asset.DefaultPaint, asset2.material);
					return;
				}
			}
		}
		else
		{
			CarsCustomizer.WheelMaterialsDatabase.Asset asset3 = CarsCustomizer.WheelMaterialsDatabase.FindAsset("Materials/Polychromic_cars_base_M/Mone_base_PM");
			this.SetPolychromicMaterial("3CFDFF", "0093C1", "0FC261", "065136", "666666", asset3.material);
		}
	}

	public WheelLoader()
	{
	}
}
