using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using TMPro;

public class UIFreeCamMode : NavScreen {

    public GameObject photoModePrefab;

    private GameObject photoModeGameObjectInstance;

    [Header("VizualizationMenu")]
    public GameObject photoModeCreation;

    [Header("AdsGroup")]
    public GameObject addsGroup;

    public TextMeshProUGUI shareText;

    /// <summary>
    /// A Slider with a dynamic float listener can pass its value straight into ChangeTime.
    /// </summary>
    public Slider timeSlider;

    public TextMeshProUGUI hourText;

    public CanvasGroup simpleMode;

    public CanvasGroup advanceMode;

    public AimSequence advanceSequence;

    public AimSequence simpleSequence;

    private PhotoModeRotateArea rotateArea;

    private GarageDummiesReferences garageDummies;

    private float actualDayNightTime;

    /// <summary>
    /// ForceCycleState is a nested enum of DayNightManagerHD, so this field depends on that type's
    /// declaration.
    /// </summary>
    private DayNightManagerHD.ForceCycleState lastForceCycleMode;

    private string filePath;

    protected override void Awake() {
        base.Awake();
    }

    private void GetExternalReferences() {
        rotateArea = GetComponentInChildren<PhotoModeRotateArea>(true);
        garageDummies = FindObjectOfType<GarageDummiesReferences>();
    }

    protected override void Start() {
        GetExternalReferences();
    }

    public override void ConfigureTopBars() {
        topBars = new NavTopBar[0];
    }

    /// <summary>
    /// The photo camera comes with the screen, which opens on its simple controls at the cycle's
    /// time of day.
    /// </summary>
    public override void ConfigurePreShow(Action<NavScreen> callback) {
        photoModeGameObjectInstance = Instantiate(photoModePrefab, photoModeCreation.transform, false);
        photoModeGameObjectInstance.SetActive(true);
        actualDayNightTime = CycleTime();
        // Whether the cycle ran or was held, to be put back on leaving.
        lastForceCycleMode = CycleMode();
        timeSlider.SetValueWithoutNotify(actualDayNightTime);
        ChangeTimeUI(actualDayNightTime);
        ShowSimple();
        base.ConfigurePreShow(callback);
    }

    public override void ConfigurePreHide(Action<NavScreen> callback) {
        Destroy(photoModeGameObjectInstance);
        ForceCycle(lastForceCycleMode);
        base.ConfigurePreHide(callback);
    }

    /// <summary>
    /// OnDisable is a Unity message that also runs when the object is destroyed.
    /// </summary>
    private void OnDisable() {

    }

    public void ShowAdvanceClick() {
        ShowControls(advanceMode, simpleMode);
        advanceSequence.Play();
    }

    public void ShowSimple() {
        ShowControls(simpleMode, advanceMode);
        simpleSequence.Play();
    }

    private static void ShowControls(CanvasGroup shown, CanvasGroup hidden) {
        shown.alpha = 1f;
        shown.interactable = shown.blocksRaycasts = true;
        hidden.alpha = 0f;
        hidden.interactable = hidden.blocksRaycasts = false;
    }

    public void ShareClick() {
        StartCoroutine(_ShareClick());
    }

    /// <summary>
    /// The shot is read once the frame is drawn without the screen's controls and ads, and saved
    /// as photo.jpg; each shot overwrites the last.
    /// </summary>
    private IEnumerator _ShareClick() {
        simpleMode.alpha = advanceMode.alpha = 0f;
        addsGroup.SetActive(false);
        yield return new WaitForEndOfFrame();
        Texture2D shot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        shot.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        shot.Apply();
        filePath = Path.Combine(Application.persistentDataPath, "photo.jpg");
        File.WriteAllBytes(filePath, shot.EncodeToJPG());
        Destroy(shot);
        addsGroup.SetActive(true);
        ShowSimple();
    }

    /// <summary>
    /// The slider's time of day, 0..1.
    /// </summary>
    public void ChangeTime(float time) {
        actualDayNightTime = time;
        ChangeTimeUI(time);
        HoldCycleAt(time);
    }

    /// <summary>
    /// The time of day the scene's cycle has reached, 0..1: the day's eight states share it, the
    /// state reached and how far it has run.
    /// </summary>
    public static float CycleTime() {
        return ((int)DayNightManagerHD.situation + DayNightManagerHD.GetDayNightTime()) / 8f;
    }

    /// <summary>
    /// Whether the scene's cycle runs or is held.
    /// </summary>
    public static DayNightManagerHD.ForceCycleState CycleMode() {
        DayNightManagerHD cycle = FindObjectOfType<DayNightManagerHD>();
        return cycle != null && !cycle.updateRealTime ? DayNightManagerHD.ForceCycleState.ManualCycle : DayNightManagerHD.ForceCycleState.Cycle;
    }

    /// <summary>
    /// The scene's cycle holds the phase of the time's quarter of the day: day, afternoon, night,
    /// sunrise.
    /// </summary>
    public static void HoldCycleAt(float time) {
        ForceCycle((DayNightManagerHD.ForceCycleState)(Mathf.FloorToInt(time * 4f) % 4 * 2));
    }

    public static void ForceCycle(DayNightManagerHD.ForceCycleState mode) {
        DayNightManagerHD cycle = FindObjectOfType<DayNightManagerHD>();
        if (cycle != null)
            cycle.ForceCycle(mode);
    }

    private void ChangeTimeUI(float time) {
        hourText.text = string.Format("{0:00}:00", Mathf.FloorToInt(time * 24f) % 24);
    }

    /// <summary>
    /// With no explicit values, home is 0, garage 1 and customization 2, so reordering changes
    /// stored or serialized values.
    /// </summary>
    public enum AccessPlacement {
        home,
        garage,
        customization,
    }
}
