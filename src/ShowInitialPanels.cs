/*
 * Shows the main menu screen once the game's managers are ready. Start shows it at once if they
 * have already initialized; otherwise the load-complete event shows it, and that handler is
 * attached only while the component is enabled.
 */
using UnityEngine;
using System;
using System.Collections;

public class ShowInitialPanels : MonoBehaviour {

    private Type firstScreen_type;

    private UIShowVehicleToUnlock showCar;

    private float timePassedDebugVip;

    private bool alreadyChecked;

    /// <summary>
    /// The main menu opens first, at once if the managers have already loaded, else once they have.
    /// </summary>
    private void Start() {
        firstScreen_type = typeof(UIMainMenu);
        if (Managers.Instance.IsInitialized)
            InitMainMenu();
    }

    private void ShowGarageCar(Scenes scene) {

    }

    private IEnumerator WaitGarageBreath() { return null; }

    private void OpenWorkshopFromActionPhase() {

    }

    private void InitMainMenu() {
        UINavigationManager.Instance.ShowScreen(firstScreen_type);
    }

    private void OnEnable() {
        // OnEnable runs before Start, so a load that finishes after Start still reaches
        // InitMainMenu; OnDisable detaches the handler again.
        Managers.OnLoadComplete += InitMainMenu;
    }

    private void OnDisable() {
        Managers.OnLoadComplete -= InitMainMenu;
    }

    private void DebugCheckVipReward(float timePassed) {

    }

    private void CheckVipReward() {

    }

    DateTime GetTimeFromInternet()
    {
        return default(DateTime);
    }
}
