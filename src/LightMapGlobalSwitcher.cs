using System;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// ExecuteInEditMode makes Awake, Start and OnDestroy also run in the editor, so their work applies
/// to the edited scene.
/// </summary>
[ExecuteInEditMode]
public class LightMapGlobalSwitcher : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
	}

	public Vector3 GetLightDirection()
	{
		return default;
	}

	public void ForceDay()
	{
	}

	public void RestoreDayNightCicle()
	{
	}

	private void SetUpShadersIDs()
	{
	}

	private void SetUpDirectionalLights_Compatible()
	{
	}

	private void SetUpDirectionalLights()
	{
	}

	private void SetDirectionalLightValues_CarsCompatible()
	{
	}

	public Quaternion GetDirCarLightRotation()
	{
		return default;
	}

	private void SetDirectionalLightValues()
	{
	}

	private void SetAdditionalLIghtmaps()
	{
	}

	public int AddLightMaps(Texture2D[] newNightTextures)
	{
		return default;
	}

	public void RemoveLightMaps(int start, int lenght)
	{
	}

	private void Start_Additive()
	{
	}

	private void OnDestroy()
	{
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

	/// <summary>
	/// Static, so only one switcher can be held here at a time; another instance assigning it would
	/// replace the first.
	/// </summary>
	public static LightMapGlobalSwitcher instance;

	[Header("Day & Night lightMaps from the scene")]
	public Texture2D[] nightLightmapColor;

	public MaterialPropertyBlock[] propertyBlocks;

	private Light dayLight;

	private Light nightLight;

	private Light dayLight_car;

	private Light nightLight_car;

	/// <summary>
	/// Starts at 2 and is a float.
	/// </summary>
	private float firstFrames = 2f;

	private float lastFrame_lerpDayNight;

	private float last_lerpDayNight;

	private bool last_updateRealTime;

	/// <summary>
	/// Cached property IDs, one per shader value, for the day, night and car light variants.
	/// </summary>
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
	/// Holds the int that AddLightMaps returns.
	/// </summary>
	private int lightMapStartIndex;
}
