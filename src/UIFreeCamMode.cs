using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections;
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

    }

    protected override void Start() {

    }

    public override void ConfigureTopBars() {

    }

    public override void ConfigurePreShow(Action<NavScreen> callback) {
        base.ConfigurePreShow(callback);
    }

    public override void ConfigurePreHide(Action<NavScreen> callback) {
        base.ConfigurePreHide(callback);
    }

    /// <summary>
    /// OnDisable is a Unity message that also runs when the object is destroyed.
    /// </summary>
    private void OnDisable() {

    }

    public void ShowAdvanceClick() {

    }

    public void ShowSimple() {

    }

    public void ShareClick() {

    }

    private IEnumerator _ShareClick() { return null; }

    public void ChangeTime(float time) {

    }

    private void ChangeTimeUI(float time) {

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
