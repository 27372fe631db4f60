/*
 * Holds the scene settings for car lighting across the day/night phases: an ambient colour per
 * phase, a manual override flag and colour, read-only phase flags, a light layer mask and a
 * LightsReferences set. Because of ExecuteInEditMode, its Unity message methods also run while the
 * scene is edited.
 */
using UnityEngine;

/// <summary>
/// Unity calls Awake, Start and Update in Edit mode as well as in Play mode.
/// </summary>
[ExecuteInEditMode]
public class CarGlobalSwitcherHD : MonoBehaviour
{
    private void Awake()
    {
    }

    /// <summary>
    /// These flags stay public, so Unity still saves them with the scene, but HideInInspector keeps
    /// them out of the Inspector.
    /// </summary>
    [HideInInspector] public bool _updateInEditor;
    [HideInInspector] public bool _updateRealTime;

    public static CarGlobalSwitcherHD instance;

    [Header("Overrideable Global Variables")]
    public bool manualMode;

    private bool _manualMode;
    public Color manualColorAmbient;

    private float lerpDayNight;

    #region DAY NIGHT CYCLE MODE

    [Header("DAY NIGHT TIME READ ONLY")]
    public bool day;

    public bool afternoon;
    public bool night;
    public bool sunrise;
    private bool isSunrise;

    #endregion DAY NIGHT CYCLE MODE

    #region LIGHTS REFERENCES
    [Header("Car LightLayer")]
    public LayerMask carLightLayer;

    public Light realTimeCar_Light;
    public LightsReferences carLightsSettings;

    #endregion LIGHTS REFERENCES

    // Ambient Color values for each state
    [Header("Ambient Colors (M3)")]
    public Color colorDayAmbient;
    public Color colorAfternoonAmbient;
    public Color colorNightAmbient;
    public Color colorSunriseAmbient;

    private float lastFrame_lerpDayNight;

    private float last_lerpDayNight;
    private bool last_updateRealTime;

    private int _AmbientColorCarID;

    private void Start()
    {

    }

    private void Update()
    {
    }

    private void UpdatePlayMode()
    {

    }

    private void SetUpShadersIDs()
    {
    }

    private void SetUpDirectionalLights()
    {

    }

    private void SetAmbientValues()
    {
    }
}
