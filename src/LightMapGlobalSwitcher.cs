/*
 * Blends the world's and the cars' lighting between day and night through global shader values,
 * and gives each lightmapped renderer a night lightmap through one MaterialPropertyBlock per
 * lightmap index. Awake caches the shader property IDs and registers the first switcher as the
 * shared instance. Start reads the lights, then either hands an additive scene's night lightmaps
 * to the shared instance or builds the blocks and pushes the light values itself. lerpDayNight
 * drives every blend, from 0 for day to 1 for night. Additive switchers keep where their lightmaps
 * start in the shared list so they can take them out when destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Awake, Start and OnDestroy also run in the editor, so the globals and blocks are set while
/// editing too.
/// </summary>
[ExecuteInEditMode]
public class LightMapGlobalSwitcher : MonoBehaviour
{
	private void Awake()
	{
		// Any switcher that wakes while one is already registered stays secondary and only lends
		// its lightmaps.
		if (instance == null)
		{
			instance = this;
		}
		// The IDs must be cached here, before Start pushes values with them.
		SetUpShadersIDs();
	}

	/// <summary>
	/// The scene's own night lightmaps come first; an additive scene adds its own after them.
	/// </summary>
	private void Start()
	{
		// The lights are read first, because each push below depends on them.
		SetUpDirectionalLights();
		SetUpDirectionalLights_Compatible();
		if (sceneIsAdditive)
		{
			// An additive switcher pushes no globals, so the shared instance's values stay in
			// force.
			Start_Additive();
			return;
		}
		SetAdditionalLIghtmaps();
		SetDirectionalLightValues();
		SetDirectionalLightValues_CarsCompatible();
	}

	public Vector3 GetLightDirection()
	{
		// This comes from the DirectionalLightDay transform, not from the settings' day light.
		return DirectionalLightDay.forward;
	}

	public void ForceDay()
	{
		// A second ForceDay before restoring saves 0, so the restore then stays at day.
		last_lerpDayNight = lerpDayNight;
		lerpDayNight = 0f;
		SetDirectionalLightValues();
		SetDirectionalLightValues_CarsCompatible();
	}

	public void RestoreDayNightCicle()
	{
		lerpDayNight = last_lerpDayNight;
		SetDirectionalLightValues();
		SetDirectionalLightValues_CarsCompatible();
	}

	private void SetUpShadersIDs()
	{
		// These strings must match the shader property names, or the globals reach no shader.
		_NightLM_ID = Shader.PropertyToID("_NightLM");
		_lerpDayNightID = Shader.PropertyToID("_LerpDayNight");
		_LightDirectionID = Shader.PropertyToID("_LightDirection");
		_LightColorID = Shader.PropertyToID("_LightColor");
		_LightDirection_nightID = Shader.PropertyToID("_LightDirection_night");
		_LightColor_nightID = Shader.PropertyToID("_LightColor_night");
		_LightDirectionID_car = Shader.PropertyToID("_LightDirection_car");
		_LightColorID_car = Shader.PropertyToID("_LightColor_car");
		_LightDirection_nightID_car = Shader.PropertyToID("_LightDirection_night_car");
		_LightColor_nightID_car = Shader.PropertyToID("_LightColor_night_car");
		_AmbientColorCarID = Shader.PropertyToID("_AmbientColorCar");
	}

	/// <summary>
	/// The car's real-time light lights only the cars' layer.
	/// </summary>
	private void SetUpDirectionalLights_Compatible()
	{
		if (realTimeCar_Light != null)
		{
			realTimeCar_Light.gameObject.layer = MathHelpers.LayerNumberFromMask(carLightLayer_compatible);
		}
	}

	private void SetUpDirectionalLights()
	{
		// Both settings are optional; without them the lights stay null and their globals are
		// skipped.
		if (realTimeLightSettings != null)
		{
			dayLight = realTimeLightSettings.dayLight;
			nightLight = realTimeLightSettings.nightLight;
		}
		if (carRealTimeSettings != null)
		{
			dayLight_car = carRealTimeSettings.dayLight;
			nightLight_car = carRealTimeSettings.nightLight;
		}
	}

	/// <summary>
	/// The cars get their day and night lights, their ambient between the two colours, and the car light
	/// turned between the two lights by the day/night blend.
	/// </summary>
	private void SetDirectionalLightValues_CarsCompatible()
	{
		// Each explicit reference overrides the settings asset on its own; with only night set,
		// day still comes from carRealTimeSettings.
		Light day = carLightsSettings_compatible != null && carLightsSettings_compatible.day != null ? carLightsSettings_compatible.day : dayLight_car;
		Light night = carLightsSettings_compatible != null && carLightsSettings_compatible.night != null ? carLightsSettings_compatible.night : nightLight_car;
		// The ambient is set before the null check, so it follows the blend even without lights;
		// at 0.25 it is three quarters the day colour.
		Shader.SetGlobalColor(_AmbientColorCarID, Color.Lerp(colorDayAmbient_comp, colorNightAmbient_comp, lerpDayNight));
		if (day == null || night == null)
		{
			// Returning here leaves carLightRotation at its last value.
			return;
		}
		Shader.SetGlobalVector(_LightDirectionID_car, day.transform.forward);
		Shader.SetGlobalColor(_LightColorID_car, day.color * day.intensity);
		Shader.SetGlobalVector(_LightDirection_nightID_car, night.transform.forward);
		Shader.SetGlobalColor(_LightColor_nightID_car, night.color * night.intensity);
		// At 0.5 the car light points halfway between the day and night lights' rotations.
		carLightRotation = Quaternion.Lerp(day.transform.rotation, night.transform.rotation, lerpDayNight);
		if (realTimeCar_Light != null)
		{
			realTimeCar_Light.transform.rotation = carLightRotation;
		}
	}

	public Quaternion GetDirCarLightRotation()
	{
		return carLightRotation;
	}

	/// <summary>
	/// The world's shaders blend the day and night lighting by lerpDayNight.
	/// </summary>
	private void SetDirectionalLightValues()
	{
		// The blend is always pushed, while a missing light leaves its globals at their previous
		// values.
		Shader.SetGlobalFloat(_lerpDayNightID, lerpDayNight);
		if (dayLight != null)
		{
			Shader.SetGlobalVector(_LightDirectionID, dayLight.transform.forward);
			Shader.SetGlobalColor(_LightColorID, dayLight.color * dayLight.intensity);
		}
		if (nightLight != null)
		{
			Shader.SetGlobalVector(_LightDirection_nightID, nightLight.transform.forward);
			Shader.SetGlobalColor(_LightColor_nightID, nightLight.color * nightLight.intensity);
		}
	}

	/// <summary>
	/// Each lightmapped renderer gets the night lightmap of its lightmap index (scene and additive scenes'
	/// lightmaps in one list, as the engine holds them).
	/// </summary>
	private void SetAdditionalLIghtmaps()
	{
		// Block i holds night texture i, and all blocks are built anew on each call.
		propertyBlocks = new MaterialPropertyBlock[nightLightmapColor.Length];
		for (int i = 0; i < propertyBlocks.Length; i++)
		{
			propertyBlocks[i] = new MaterialPropertyBlock();
			propertyBlocks[i].SetTexture(_NightLM_ID, nightLightmapColor[i]);
		}
		foreach (Renderer renderer in FindObjectsOfType<Renderer>())
		{
			// Renderers with index -1 or an index past the list get no new block.
			if (renderer.lightmapIndex >= 0 && renderer.lightmapIndex < propertyBlocks.Length)
			{
				renderer.SetPropertyBlock(propertyBlocks[renderer.lightmapIndex]);
			}
		}
	}

	/// <summary>
	/// Appends an additive scene's night lightmaps and gives the index its first one takes.
	/// </summary>
	public int AddLightMaps(Texture2D[] newNightTextures)
	{
		// With 3 lightmaps held and 2 added, the new ones take indices 3 and 4, and 3 is returned.
		int start = nightLightmapColor.Length;
		Texture2D[] textures = new Texture2D[start + newNightTextures.Length];
		Array.Copy(nightLightmapColor, textures, start);
		Array.Copy(newNightTextures, 0, textures, start, newNightTextures.Length);
		nightLightmapColor = textures;
		SetAdditionalLIghtmaps();
		return start;
	}

	public void RemoveLightMaps(int start, int lenght)
	{
		// With main 3, A at 3 and B at 5 (2 each), removing A leaves 5 textures and B moves to 3.
		Texture2D[] textures = new Texture2D[nightLightmapColor.Length - lenght];
		Array.Copy(nightLightmapColor, 0, textures, 0, start);
		Array.Copy(nightLightmapColor, start + lenght, textures, start, nightLightmapColor.Length - lenght - start);
		nightLightmapColor = textures;
		// Additive scenes added after it move back by its length.
		foreach (LightMapGlobalSwitcher additive in FindObjectsOfType<LightMapGlobalSwitcher>())
		{
			if (additive.sceneIsAdditive && additive.lightMapStartIndex > start)
			{
				additive.lightMapStartIndex -= lenght;
			}
		}
	}

	private void Start_Additive()
	{
		// Only a secondary switcher registers; otherwise lightMapStartIndex stays 0.
		if (instance != null && instance != this)
		{
			lightMapStartIndex = instance.AddLightMaps(nightLightmapColor);
		}
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
		else if (sceneIsAdditive && instance != null)
		{
			// The removed range uses this switcher's own array length, which must equal what it
			// added.
			instance.RemoveLightMaps(lightMapStartIndex, nightLightmapColor.Length);
		}
	}

	[Header("Lighting")]
	public RealTimeLightSettings realTimeLightSettings;

	public RealTimeLightSettings carRealTimeSettings;

	public Transform DirectionalLightDay;

	[Header("Enable/Disable")]
	public bool sceneIsAdditive;

	public bool _updateInEditor;

	public bool _updateRealTime;

	public bool _updateManual;

	[Header("Background")]
	[Range(0f, 1f)]
	public float lerpDayNight;

	public static LightMapGlobalSwitcher instance;

	[Header("Day & Night lightMaps from the scene")]
	public Texture2D[] nightLightmapColor;

	public MaterialPropertyBlock[] propertyBlocks;

	private Light dayLight;

	private Light nightLight;

	private Light dayLight_car;

	private Light nightLight_car;

	private float firstFrames = 2f;

	private float lastFrame_lerpDayNight;

	/// <summary>
	/// This holds the blend ForceDay replaced, for RestoreDayNightCicle.
	/// </summary>
	private float last_lerpDayNight;

	private bool last_updateRealTime;

	private int _NightLM_ID;

	private int _lerpDayNightID;

	private int _LightDirectionID;

	private int _LightColorID;

	private int _LightDirection_nightID;

	private int _LightColor_nightID;

	private int _LightDirectionID_car;

	private int _LightColorID_car;

	private int _LightDirection_nightID_car;

	private int _LightColor_nightID_car;

	private DayNightManager dayNightManager;

	[Header("Cars lighting setting")]
	public LayerMask carLightLayer_compatible;

	public Light realTimeCar_Light;

	public LightsReferences_Compatible carLightsSettings_compatible;

	private int _AmbientColorCarID;

	[Header("Ambient lighting for cars")]
	public Color colorDayAmbient_comp;

	public Color colorNightAmbient_comp;

	private Quaternion carLightRotation;

	/// <summary>
	/// This is the index of this switcher's first lightmap in the shared instance's list.
	/// </summary>
	private int lightMapStartIndex;
}
