using System;
using UnityEngine;

namespace Customization
{
	/// <summary>
	/// Stateless helpers that put colour, wheel and skin presets onto a car's renderers and
	/// materials.
	/// </summary>
	public static class Customizator
	{
		public static void ApplyCarPresetToMaterial(CarMaterialPreset preset, CarStatus carStatus)
		{
		}

		private static void ApplyBodyColorMaterial(Material mat, CarMaterialPreset preset, Renderer bodyRenderer)
		{
		}

		private static void ApplyStickersToBodyMaterial(Material mat, SkinPreset preset)
		{
		}

		/// <summary>
		/// String and WheelID overloads sit alongside; dummyCar selects the dummy-car path instead
		/// of the full wheel setup.
		/// </summary>
		public static void ApplyWheelsOnCar(string wheelID, CarStatus carStatus, bool dummyCar)
		{
		}

		public static void ApplyWheelsOnCar(WheelID wheelID, CarStatus carStatus, bool dummyCar)
		{
		}

		private static void ApplyWheelsOnDummyCar(WheelID wheelID, CarStatus carStatus)
		{
		}

		private static void ApplyWheelsOnCar(WheelID wheelID, CarStatus carStatus)
		{
		}

		private static void InstantiateWheelPrefab(GameObject wheelPrefab, WheelID wheelID, CarStatus carStatus)
		{
		}

		public static void ApplyWheelPresetToMaterial(WheelMaterialPreset preset, CarStatus carStatus)
		{
		}

		public static void ApplySkinToMaterial(SkinPreset preset, CarStatus carStatus, bool dummyCar)
		{
		}

		public static WheelID ConvertWheelID(string id)
		{
			return default(WheelID);
		}

		/// <summary>
		/// Kept only for existing callers, as marked obsolete.
		/// </summary>
		[Obsolete]
		public static Color GetComplementaryColor(Color color)
		{
			return default(Color);
		}
	}
}
