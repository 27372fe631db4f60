using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Unity calls the private Start, OnEnable and OnDisable below by name, so renaming them stops them
/// being called.
/// </summary>
public class ShowInitialPanels : MonoBehaviour {

    private Type firstScreen_type;

    private UIShowVehicleToUnlock showCar;

    private float timePassedDebugVip;

    private bool alreadyChecked;

    private void Start() {

    }

    private void ShowGarageCar(Scenes scene) {

    }

    private IEnumerator WaitGarageBreath() { return null; }

    private void OpenWorkshopFromActionPhase() {

    }

    private void InitMainMenu() {

    }

    private void OnEnable() {

    }

    private void OnDisable() {

    }

    private void DebugCheckVipReward(float timePassed) {

    }

    private void CheckVipReward() {

    }

    /// <summary>
    /// default(DateTime) is DateTime.MinValue, not the current time.
    /// </summary>
    DateTime GetTimeFromInternet()
    {
        return default(DateTime);
    }
}
