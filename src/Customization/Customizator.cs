using System;
using UnityEngine;

namespace Customization
{
	/// <summary>
	/// Stateless helpers that put colour, wheel and skin presets onto a car's renderers and
	/// materials. Each preset value goes to the material property of its name (colorA to _Color, the
	/// body colour CarStatus paints).
	/// </summary>
	public static class Customizator
	{
		public static void ApplyCarPresetToMaterial(CarMaterialPreset preset, CarStatus carStatus)
		{
			foreach (Renderer bodyRenderer in carStatus.references.body)
				ApplyBodyColorMaterial(bodyRenderer.material, preset, bodyRenderer);
		}

		private static void ApplyBodyColorMaterial(Material mat, CarMaterialPreset preset, Renderer bodyRenderer)
		{
			mat.color = preset.colorA;
			// A generated colour B is colour A's complementary, as the cars' default second paint is.
			mat.SetColor("_ColorB", preset.generateColorB ? ColorGenerator.GetComplementaryColor(preset.colorA, true) : preset.colorB);
			mat.SetFloat("_ColorLerp", preset.colorLerp);
			ApplyShading(mat, preset.occlusionIntensity, preset.ambientIntensity, preset.shininess, preset.specIntensity, preset.fresnelSurface, preset.fresnelIntensity, preset.metallicAmount, preset.metallicIntensity);
		}

		private static readonly string[] ShadingProperties = { "_OcclusionIntensity", "_AmbientIntensity", "_Shininess", "_SpecIntensity", "_FresnelSurface", "_FresnelIntensity", "_MetallicAmount", "_MetallicIntensity" };

		/// <summary>
		/// The shading values that body and wheel presets both carry, in the order of ShadingProperties.
		/// </summary>
		private static void ApplyShading(Material mat, params float[] values)
		{
			for (int i = 0; i < values.Length; i++)
				mat.SetFloat(ShadingProperties[i], values[i]);
		}

		private static void ApplyStickersToBodyMaterial(Material mat, SkinPreset preset)
		{
			SkinPreset.BodyColor body = preset.bodyColor;
			mat.SetTexture("_Stickers", body.useStickers ? Resources.Load<Texture2D>(body.stickersTexturePath) : null);
			mat.SetColor("_StickersColor", body.stickersColor);
			mat.SetFloat("_StickersCutout", body.stickersCutout);
		}

		/// <summary>
		/// String and WheelID overloads sit alongside; dummyCar selects the dummy-car path instead
		/// of the full wheel setup.
		/// </summary>
		public static void ApplyWheelsOnCar(string wheelID, CarStatus carStatus, bool dummyCar)
		{
			ApplyWheelsOnCar(ConvertWheelID(wheelID), carStatus, dummyCar);
		}

		public static void ApplyWheelsOnCar(WheelID wheelID, CarStatus carStatus, bool dummyCar)
		{
			if (dummyCar)
				ApplyWheelsOnDummyCar(wheelID, carStatus);
			else
				ApplyWheelsOnCar(wheelID, carStatus);
		}

		/// <summary>
		/// A garage dummy shows the wheel's model (Resources/Wheels/Dummy/&lt;id&gt;), a drivable car takes the full wheel
		/// (Resources/Wheels/&lt;id&gt;).
		/// </summary>
		private static void ApplyWheelsOnDummyCar(WheelID wheelID, CarStatus carStatus)
		{
			InstantiateWheelPrefab(Resources.Load<GameObject>("Wheels/Dummy/" + wheelID), wheelID, carStatus);
		}

		private static void ApplyWheelsOnCar(WheelID wheelID, CarStatus carStatus)
		{
			InstantiateWheelPrefab(Resources.Load<GameObject>("Wheels/" + wheelID), wheelID, carStatus);
		}

		/// <summary>
		/// Each wheel of the car drops the model it had and takes a copy of the prefab, named for the wheel.
		/// </summary>
		private static void InstantiateWheelPrefab(GameObject wheelPrefab, WheelID wheelID, CarStatus carStatus)
		{
			foreach (GameObject wheel in carStatus.references.wheels)
			{
				foreach (Transform oldModel in wheel.transform)
					UnityEngine.Object.Destroy(oldModel.gameObject);
				GameObject model = UnityEngine.Object.Instantiate(wheelPrefab, wheel.transform);
				model.name = wheelID.ToString();
			}
		}

		public static void ApplyWheelPresetToMaterial(WheelMaterialPreset preset, CarStatus carStatus)
		{
			foreach (GameObject wheel in carStatus.references.wheels)
				foreach (Renderer wheelRenderer in wheel.GetComponentsInChildren<Renderer>())
				{
					Material mat = wheelRenderer.material;
					mat.SetColor("_TintR", preset.tintR);
					mat.SetColor("_TintG", preset.tintG);
					mat.SetColor("_TintB", preset.tintB);
					ApplyShading(mat, preset.occlusionIntensity, preset.ambientIntensity, preset.shininess, preset.specIntensity, preset.fresnelSurface, preset.fresnelIntensity, preset.metallicAmount, preset.metallicIntensity);
				}
		}

		/// <summary>
		/// A skin is a body paint with its stickers, a wheel paint and a wheel.
		/// </summary>
		public static void ApplySkinToMaterial(SkinPreset preset, CarStatus carStatus, bool dummyCar)
		{
			ApplyCarPresetToMaterial(preset.bodyColor, carStatus);
			foreach (Renderer bodyRenderer in carStatus.references.body)
				ApplyStickersToBodyMaterial(bodyRenderer.material, preset);
			ApplyWheelPresetToMaterial(preset.wheelColor, carStatus);
			ApplyWheelsOnCar(preset.wheel, carStatus, dummyCar);
		}

		public static WheelID ConvertWheelID(string id)
		{
			return (WheelID)Enum.Parse(typeof(WheelID), id);
		}

		/// <summary>
		/// Kept only for existing callers, as marked obsolete.
		/// </summary>
		[Obsolete]
		public static Color GetComplementaryColor(Color color)
		{
			return ColorGenerator.GetComplementaryColor(color, true);
		}
	}
}
