using UnityEngine;
using UnityEngine.SceneManagement;

#if UNITY_EDITOR
using UnityEditor.SceneManagement;
#endif

# pragma warning disable CS0618

using System;
using System.Collections.Generic;

[ExecuteInEditMode]
public class LightMapGlobalSwitcherHD : MonoBehaviour
{
    #region variables and properties

    public static LightMapGlobalSwitcherHD instance;
    DayNightManagerHD DayNightManagerHD;
    public static Action AdditiveSceneChanged;

    [Header("If scene is additive, day night controler is not in scene")]
    public bool sceneIsAdditive;

    public bool manualMode;
    bool _manualMode;
    bool _updateInEditor;
    bool _updateRealTime;

    [Header("If manual mode is true, setup manual mod values")]
    public DayNightManagerHD.ForceCycleState forceCycleState;

    public float LerpDayNight { get; private set; }

    /// <summary>
    /// Normalized number that expresses, how day is directed to night in manual mode
    /// </summary>
    [Range(0,1)]
    public float LerpDayNighNormalized;

    [Header("For alternative system")]
    DayNightManagerHD.DayNightState currentTransitionState;
    public float stateDuration;
    public bool day;
    public bool afternoon;
    public bool night;
    public bool sunrise;
    bool isSunrise;

    [Header("Environment lightsetup")]
    public LayerMask envLightLayer;
    public Light realTimeEnvironmetLight;
    public LightsReferences envLightsSettings;

    public Texture2D[] afternoon_LightmapColor;
    public Texture2D[] nightLightmapColor;
    public Texture2D[] sunrise_LightmapColor;
    public MaterialPropertyBlock[] propertyBlocks;

    #region script unuse

    private float lastFrame_lerpDayNight;
    private float last_lerpDayNight;
    private bool last_updateRealTime;
    private bool last_isSunrise;

    #endregion script unuse

    #region shader IDs

    //Shader IDs for faster access
    int _lerpDayNightID;
    int _AfternoonSunriseID;
    int _NightLM_ID;
    int _AfternoonLM_ID;
    int _SunriseLM_ID;
    int _ShadowColorID;

    #endregion

    #region[Environment colors]

    [Header("Fog colors")]
    public Color colorDayFog;
    public Color colorAfternoonFog;
    public Color colorNightFog;
    public Color colorSunriseFog;

    [Header("Shadow colors")]
    public bool OverrideLightmapShadowColor; //!Originally turned off, since the shadow color is talled in lightmmaps
    public Color colorDayShadow;
    public Color colorAfternoonShadow;          // Deprecated
    public Color colorNightShadow;              // Deprecated
    public Color colorSunriseShadow;            // Deprecated

    #endregion

    #region Scene Lightmap handling

    [Header("Objects with lightmaps - just so we keep it central")]
    public GameObject dayLightmapObjects;
    public GameObject afternoonLightMapObjects;
    public GameObject nightLightmapObjects;
    public GameObject sunriseLightmapObjects;

    //We need to keep count of the objcet offset
    Dictionary<Scene, int> sceneOffsets;
    int lightMapStartIndex;

    #endregion

    #endregion

    private void Awake()
    {
        //Set instance of class
        if (instance == null)
        {
            instance = this;
        }
        else
        {
#if UNITY_EDITOR
            instance = this;
#else
            GameObject.Destroy(this);
#endif
        }

        //Get reference from day night manager (if is not in scene, script will be destroyed)
        if (!sceneIsAdditive)
        {
            DayNightManagerHD = FindObjectOfType<DayNightManagerHD>();
            if (DayNightManagerHD == null)
            {
                GameObject.Destroy(this);
                return;
            }
        }

        //Setup params
        _updateInEditor = false;
        _updateRealTime = false;

        forceCycleState = DayNightManagerHD.ForceCycleState.Cycle;

        LerpDayNighNormalized = GetLerpDayNighNormalized();

        last_lerpDayNight = -1;
        last_updateRealTime = true;
        day = true;

        UpdateAlternativeSwitchers(out _, out _, out _updateRealTime);
    }

    private void Start()
    {
        //Get Start Lightmap Index
        if (!sceneIsAdditive && Application.isPlaying)
        {
            Texture2D[] night = nightLightmapColor, afternoon = afternoon_LightmapColor, sunrise = sunrise_LightmapColor;
            nightLightmapColor = afternoon_LightmapColor = sunrise_LightmapColor = new Texture2D[0];
            AddLightMaps(gameObject.scene, night, afternoon, sunrise);
        }

        SetUpDirectionalLights();
        SetDirectionalLightValues();

        SetUpShadersIDs();

        //Set shader Fog + lightmap + lightmodel properties for the first time
        SetPropertyBlocks();

        //Set Lightmap Style to directional for Nichtmodell normalmaps
        LightmapSettings.lightmapsMode = LightmapsMode.CombinedDirectional;

        if (AdditiveSceneChanged != null)
            AdditiveSceneChanged();

        //set DayNighState and Demark scene as Loaded...
        if (DayNightManagerHD)
        {
            Debug.Log("IsFirstLoad SetDayNightScene");
            DayNightManagerHD.SetDayNightQuality(day, afternoon, night);
            LV_LoadingManager.instance?.ToggleLoading(false);
        }
    }

    public Vector3 GetLightDirection()
    {
        return envLightsSettings.lights[0].transform.forward;
    }

    public DayNightManagerHD.DayNightState GetDaySate()
    {
        DayNightManagerHD.DayNightState returnState = DayNightManagerHD.DayNightState.Day;
        if ((int)LerpDayNighNormalized == (int)DayNightManagerHD.DayNightState.Day)
            returnState = DayNightManagerHD.DayNightState.Day;
        else if ((int)LerpDayNighNormalized == (int)DayNightManagerHD.DayNightState.Afternoon)
            returnState = DayNightManagerHD.DayNightState.Afternoon;
        else if ((int)LerpDayNighNormalized == (int)DayNightManagerHD.DayNightState.Sunrise)
            returnState = DayNightManagerHD.DayNightState.Sunrise;
        else if ((int)LerpDayNighNormalized == (int)DayNightManagerHD.DayNightState.Night)
            returnState = DayNightManagerHD.DayNightState.Night;

        return returnState;
    }

    private void Update()
    {
        //Play mode
        UpdatePlayMode();

        if (!Application.isPlaying)
        {
            ForceCycleManual();
        }
    }

    void UpdatePlayMode()
    {
        if (manualMode != _manualMode)
            _manualMode = manualMode;

        if (DayNightManagerHD)
            _updateRealTime = DayNightManagerHD.updateRealTime;

        if (!_manualMode)
        {
            LerpDayNighNormalized = GetLerpDayNighNormalized();

            last_lerpDayNight = LerpDayNighNormalized;
            last_updateRealTime = _updateRealTime;

            //Set Bool for day night state switch
            if (LerpDayNighNormalized == (int)DayNightManagerHD.DayNightState.Day)
            {
                day = true;
                afternoon = false;
                night = false;
                sunrise = false;
            }
            else if (LerpDayNighNormalized == (int)DayNightManagerHD.DayNightState.Afternoon)
            {
                day = false;
                afternoon = true;
                night = false;
                sunrise = false;
            }
            else if (LerpDayNighNormalized == (int)DayNightManagerHD.DayNightState.Night)
            {
                day = false;
                afternoon = false;
                night = true;
                sunrise = false;

            }
            else if (LerpDayNighNormalized == (int)DayNightManagerHD.DayNightState.Sunrise)
            {
                day = false;
                afternoon = false;
                night = false;
                sunrise = true;
            }
        }
    }

    private float GetLerpDayNighNormalized()
    {
        return (float)DayNightManagerHD.situation;
    }

    #region Manual UpdateswitchDayNightManually

    private void ForceCycleManual()
    {
        if (_manualMode)
        {
            ForceCycle(forceCycleState);
        }
    }

    /// <summary>
    /// Update visual switchers for alternative system 
    /// </summary>
    /// <param name="out_LerpDayNight">Set lerp mechanism in system</param>
    /// <param name="out_isSunrise"></param>
    /// <param name="out__updateRealTime"></param>
    public void UpdateAlternativeSwitchers(out float out_LerpDayNight, out bool out_isSunrise, out bool out__updateRealTime)
    {
        out_LerpDayNight = LerpDayNighNormalized;

        out_isSunrise = isSunrise;

        out__updateRealTime = _updateRealTime;
    }

    /// <summary>
    /// Forces cycle manually for game
    /// </summary>
    /// <param name="_cycle">Force type</param>
    private void ForceCycle(DayNightManagerHD.ForceCycleState _cycle)
    {
        DayNightManagerHD.ForceCycle(forceCycleState);
    }

    public void RestoreDayNightCicle()
    {
        DayNightManagerHD.RestoreDayNightCicle();
    }

    #endregion

    #region Lightmap handling

    void SetUpShadersIDs()
    {
        //Set IDs
        _lerpDayNightID = Shader.PropertyToID("_LerpDayNight");
        _AfternoonSunriseID = Shader.PropertyToID("_AfternoonSunrise");
        _NightLM_ID = Shader.PropertyToID("_NightLM");
        _AfternoonLM_ID = Shader.PropertyToID("_AfternoonLM");
        _SunriseLM_ID = Shader.PropertyToID("_SunriseLM");
        _ShadowColorID = Shader.PropertyToID("_ShadowColor");
    }

    void SetUpDirectionalLights()
    {
        //Sets environment lighting on objects layered as environment so that the environment light doesnt leak into characters

        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            Scene scene = SceneManager.GetSceneAt(i);

            //There is an issue in unity 2019 regarding NRE'S while loading scenes. A hacky way to avoid them has been introduced.
            if (scene.GetRootGameObjects().Length <= 0)
                continue;

            var comps = scene.GetRootGameObjects()[0].GetComponentsInChildren<LightingReference>(true);
            foreach (LightingReference comp in comps)
            {
                comp.gameObject.layer = MathHelpers.LayerNumberFromMask(envLightLayer);

            }
        }
    }

    void SetDirectionalLightValues()
    {
        //Set static values for lightmapping
        //Set directinal light environment

        for (int i = 0; i < envLightsSettings.lights.Length; i++)
        {
            if (envLightsSettings == null)
                return;

            envLightsSettings.lights[i].color = Color.Lerp(envLightsSettings.lighstColors[0], envLightsSettings.lighstColors[1], LerpDayNighNormalized);
            envLightsSettings.lights[i].intensity = Mathf.Lerp(envLightsSettings.lighstIntensities[0], envLightsSettings.lighstIntensities[1], LerpDayNighNormalized);
            envLightsSettings.lights[i].bounceIntensity = Mathf.Lerp(envLightsSettings.lightsBounceIntensities[0], envLightsSettings.lightsBounceIntensities[1], LerpDayNighNormalized);


            envLightsSettings.lights[0].transform.rotation = Quaternion.Lerp(envLightsSettings.rotationA.rotation, envLightsSettings.rotationB.rotation, LerpDayNighNormalized);
        }

        //Override Environment indirect lighting
        RenderSettings.ambientLight = new Color(0.6f, 0.6f, 0.6f);
    }

    void SetAdditionalLIghtmaps()
    {
        if (propertyBlocks != null)
        {
            for (int propertyBlockIndex = 0; propertyBlockIndex < propertyBlocks.Length; propertyBlockIndex++)
            {
                if (propertyBlocks[propertyBlockIndex] != null)
                {
                    propertyBlocks[propertyBlockIndex].SetTexture(_AfternoonLM_ID, afternoon_LightmapColor[propertyBlockIndex]);
                    propertyBlocks[propertyBlockIndex].SetTexture(_NightLM_ID, nightLightmapColor[propertyBlockIndex]);
                    propertyBlocks[propertyBlockIndex].SetTexture(_SunriseLM_ID, sunrise_LightmapColor[propertyBlockIndex]);
                }
            }
        }
    }

    void SetPropertyBlocks()
    {

        //set light model and other goodies
        if (dayLightmapObjects != null)
        {
            Renderer[] dayRends = dayLightmapObjects.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer rend in dayRends)
            {
                SetAdditionalLIghtmaps(rend);
            }
        }

        if (afternoonLightMapObjects != null)
        {
            Renderer[] afternoonRends = afternoonLightMapObjects.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer rend in afternoonRends)
            {
                SetAdditionalLIghtmaps(rend);
            }
        }

        if (nightLightmapObjects != null)
        {
            Renderer[] nightRends = nightLightmapObjects.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer rend in nightRends)
            {
                SetAdditionalLIghtmaps(rend);
            }
        }

        if (sunriseLightmapObjects != null)
        {
            Renderer[] sunriseRends = sunriseLightmapObjects.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer rend in sunriseRends)
            {
                SetAdditionalLIghtmaps(rend);
            }
        }
    }

    /// <summary>
    /// Sets lightmaps for an individual renderer in scene
    /// </summary>
    /// <param name="mRender"></param>
    public void SetAdditionalLIghtmaps(Renderer mRender)
    {
        MaterialPropertyBlock uswCourseMPB = new MaterialPropertyBlock();

        int lightmapIndex = mRender.lightmapIndex - lightMapStartIndex;

        if (lightmapIndex < 0 || lightmapIndex >= Mathf.Min(afternoon_LightmapColor.Length, nightLightmapColor.Length, sunrise_LightmapColor.Length))
        {
            Debug.Log("SkipLight");
            return;
        }

        mRender.GetPropertyBlock(uswCourseMPB);
        uswCourseMPB.SetTexture(_AfternoonLM_ID, afternoon_LightmapColor[lightmapIndex]);
        uswCourseMPB.SetTexture(_NightLM_ID, nightLightmapColor[lightmapIndex]);
        uswCourseMPB.SetTexture(_SunriseLM_ID, sunrise_LightmapColor[lightmapIndex]);

        mRender.SetPropertyBlock(uswCourseMPB);
    }

    public int GetLightmapIndexOffset(Scene aditiveScene)
    {
        return sceneOffsets[aditiveScene];
    }

    /// <summary>
    /// Add lightmaps for additive scens
    /// </summary>
    /// <param name="newNightTextures">List of new night textures</param>
    /// <param name="newAfternoonTextures">List of new afternoon textures</param>
    /// <param name="newSunriseTextures">List of new sunrise textures</param>
    /// <returns></returns>
    public int AddLightMaps(Scene cameFromScene, Texture2D[] newNightTextures, Texture2D[] newAfternoonTextures, Texture2D[] newSunriseTextures)
    {
        //Expand Array by size of new textures
        int newSize = afternoon_LightmapColor.Length;

        Texture2D[] NewAfternoonTextureArray = new Texture2D[afternoon_LightmapColor.Length + newAfternoonTextures.Length];
        Texture2D[] NewNightTextureArray = new Texture2D[nightLightmapColor.Length + newNightTextures.Length];
        Texture2D[] NewSunriseTextureArray = new Texture2D[sunrise_LightmapColor.Length + newSunriseTextures.Length];

        System.Array.Copy(afternoon_LightmapColor, NewAfternoonTextureArray, afternoon_LightmapColor.Length);
        System.Array.Copy(nightLightmapColor, NewNightTextureArray, nightLightmapColor.Length);
        System.Array.Copy(sunrise_LightmapColor, NewSunriseTextureArray, sunrise_LightmapColor.Length);

        //Copy new texturearray values
        System.Array.Copy(newAfternoonTextures, 0, NewAfternoonTextureArray, afternoon_LightmapColor.Length, newAfternoonTextures.Length);
        System.Array.Copy(newNightTextures, 0, NewNightTextureArray, nightLightmapColor.Length, newNightTextures.Length);
        System.Array.Copy(newSunriseTextures, 0, NewSunriseTextureArray, sunrise_LightmapColor.Length, newSunriseTextures.Length);

        afternoon_LightmapColor = NewAfternoonTextureArray;
        nightLightmapColor = NewNightTextureArray;
        sunrise_LightmapColor = NewSunriseTextureArray;

        //Store lightmaps 
        if (sceneOffsets == null)
            sceneOffsets = new Dictionary<Scene, int>();

        if (sceneOffsets.ContainsKey(cameFromScene))
            sceneOffsets[cameFromScene] = newSize;
        else
            sceneOffsets.Add(cameFromScene, newSize);

        lightMapStartIndex = sceneOffsets[SceneManager.GetActiveScene()];

        return newSize;
    }

    /// <summary>
    /// Reduce LightmapArray if a additive scene gets unloaded
    /// </summary>
    /// <param name="cameFromScene"></param>
    /// <param name="start"></param>
    /// <param name="lenght"></param>
    public void RemoveLightMaps(Scene cameFromScene, int start, int lenght)
    {
        //Create Smaller Arrays
        Texture2D[] nightT = new Texture2D[nightLightmapColor.Length - lenght];
        Texture2D[] afternoonT = new Texture2D[afternoon_LightmapColor.Length - lenght];
        Texture2D[] sunriseT = new Texture2D[sunrise_LightmapColor.Length - lenght];

        //We have to Copy each array seperatly, because the index shift needs to be different
        System.Array.Copy(afternoon_LightmapColor, 0, afternoonT, 0, start);
        System.Array.Copy(nightLightmapColor, 0, nightT, 0, start);
        System.Array.Copy(sunrise_LightmapColor, 0, sunriseT, 0, start);

        System.Array.Copy(afternoon_LightmapColor, start + lenght, afternoonT, start, afternoon_LightmapColor.Length - lenght - start);
        System.Array.Copy(nightLightmapColor, start + lenght, nightT, start, nightLightmapColor.Length - lenght - start);
        System.Array.Copy(sunrise_LightmapColor, start + lenght, sunriseT, start, sunrise_LightmapColor.Length - lenght - start);

        //set Texture Values
        afternoon_LightmapColor = afternoonT;
        nightLightmapColor = nightT;
        sunrise_LightmapColor = sunriseT;

        //Store lightmaps 
        if (sceneOffsets == null)
            sceneOffsets = new Dictionary<Scene, int>();

        //remove scene Offse
        sceneOffsets.Remove(cameFromScene);

        //Scenes added after it move back by its length
        foreach (Scene scene in new List<Scene>(sceneOffsets.Keys))
            if (sceneOffsets[scene] > start)
                sceneOffsets[scene] -= lenght;
        if (lightMapStartIndex > start)
            lightMapStartIndex -= lenght;
    }

    private void Start_Additive()
    {
    }

    #endregion

    #region script destruction

    private void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    #endregion
}
