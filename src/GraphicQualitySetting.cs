/*
 * Reads screen size, system and graphics memory and processor frequency, then picks the highest
 * configured tier whose minimums the device meets. The chosen tier number is stored in a static
 * enum and logged. Init must run first, because DetecDeviceTier compares against the fields that
 * Init fills.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class GraphicQualitySetting : MonoBehaviour
{
	[HideInInspector]
	public static GraphicQualitySetting.GraphicsQuality graphicsQuality;
	private int graphicsMemoriSize;
	private int processorFrecuency;
	private int systemMemorySize;
	private float screenHeight;
	private float screenWidth;
	[Header("Quality settings")]
	public QualitySettingsTier[] Settings;
	[HideInInspector]
	public QualitySettingsTier currentGraphicSettings;
	public enum GraphicsQuality
	{
		unknown,
		ultra_low,
		low,
		medium,
		high,
		ultra_high
	}
	public enum ShaderLOD
	{
		FULL = 175,
		NO_SPECULAR = 150,
		AMB_AND_DIFF = 125,
		ONLY_AMB = 100
	}
	public void Init()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		systemMemorySize = SystemInfo.systemMemorySize;
		graphicsMemoriSize = SystemInfo.graphicsMemorySize;
		processorFrecuency = SystemInfo.processorFrequency;
		DetecDeviceTier();
	}
	/// <summary>
	/// The device's tier is the highest one whose minimums it reaches.
	/// </summary>
	public void DetecDeviceTier()
	{
		currentGraphicSettings = null;
		foreach (QualitySettingsTier tier in Settings)
		{
			// Array order does not matter. For example, with 3000 MB of memory and tiers that need
			// 2000 and 4000 MB, only the first tier qualifies, and among several qualifying tiers
			// the higher qualityTier wins.
			if (systemMemorySize >= tier.minimumSystemMemory && graphicsMemoriSize >= tier.minimumgraphicsMemoriSize && processorFrecuency >= tier.minimumprocessorFrecuency
				&& (currentGraphicSettings == null || tier.qualityTier > currentGraphicSettings.qualityTier))
			{
				currentGraphicSettings = tier;
			}
		}
		// With no matching tier, 0 is passed, which casts to unknown.
		SetTierForAnalytics(currentGraphicSettings != null ? currentGraphicSettings.qualityTier : 0);
	}
	private void SetTierForAnalytics(int i)
	{
		// A qualityTier outside 0 to 5 gives an enum value with no name.
		graphicsQuality = (GraphicsQuality)i;
		Debug.Log("Graphics quality tier: " + graphicsQuality);
	}
}
