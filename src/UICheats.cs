/*
 * A screen of buttons that change the player's saved state directly: currency, distance driven, a
 * time offset, blueprints and owned cars, all through the game's managers. Three tab buttons
 * switch among three canvases. Each action that changes a shown figure ends in UpdateInfo, which
 * rewrites the three readouts from the managers, and UpdateInfo also runs after the screen shows.
 * Start must build the tab list before any tab switch, since ShowTab walks that list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UICheats : NavScreen {

    /// <summary>
    /// Raised by ShowTab with the canvas just shown; because it is invoked with ?., no listener is
    /// required.
    /// </summary>
    public Action<Canvas> NewTabShowed;

    public Canvas bluePrintCanvas;

    public Canvas challengeCanvas;

    public Canvas generalCanvas;

    public Image playerBtnImage;

    public Image bluePrintBtnImage;

    public Image challengeBtnImage;

    /// <summary>
    /// Built in Start in the order general, blueprint, challenge, and null before then.
    /// </summary>
    private List<Canvas> tabs;

    [Header("Sliders")]
    public Text currencyText;

    public Text kilometersText;

    public Text hoursOffsetText;

    private bool bannerActive;

    public override void ConfigureTopBars() {

    }

    public override void ConfigurePostShow(Action<NavScreen> callback) {
        UpdateInfo();
        callback(this);
    }

    public override void ConfigurePreHide(Action<NavScreen> callback) {
        callback(this);
    }

    protected override void Start() {
        tabs = new List<Canvas> { generalCanvas, bluePrintCanvas, challengeCanvas };
        // Opens on the general tab, which also disables the other two canvases.
        GeneralTab();
    }

    public void BluePrintTab() {
        ShowTab(bluePrintCanvas);
    }

    public void ChallengeTab() {
        ShowTab(challengeCanvas);
    }

    public void GeneralTab() {
        ShowTab(generalCanvas);
    }

    /// <summary>
    /// Only the given tab's canvas shows.
    /// </summary>
    private void ShowTab(Canvas mCanvas) {
        // Canvases are compared by reference, so a canvas outside the list disables every tab yet
        // still raises NewTabShowed.
        foreach (Canvas tab in tabs)
            tab.enabled = tab == mCanvas;
        NewTabShowed?.Invoke(mCanvas);
    }

    /// <summary>
    /// The car's next blueprint not yet owned, as if picked up.
    /// </summary>
    public void AddBluePrint(CarID carID) {
        // Takes the first blueprint with zero owned, in the manager's order. If the car has none
        // left, Find gives null and only the readouts refresh.
        BlueprintInfo blueprint = Array.Find(ManagerBlueprint.Instance.GetBlueprintsInfoByCarID(carID), item => item.AmountOwned == 0);
        if (blueprint != null) {
            blueprint.AmountOwned++;
            ManagerBlueprint.Instance.LaunchNewBlueprintEvent(blueprint.blueprint);
        }
        UpdateInfo();
    }

    public void AddCurrency(int amount) {
        // A negative amount subtracts, and nothing clamps the total.
        ManagerDAO.Instance.PlayerInfo.totalCurrency += amount;
        ManagerDAO.Instance.SavePlayerInfo();
        UpdateInfo();
    }

    /// <summary>
    /// Adds metres driven.
    /// </summary>
    public void AddDistance(int amount) {
        ManagerDAO.Instance.PlayerInfo.totalMetersDriven += amount;
        ManagerDAO.Instance.SavePlayerInfo();
        UpdateInfo();
    }

    public void AddTimeOffset(int hours) {
        // Offsets accumulate, so +24 and then -6 leaves the readout at 18 hours.
        ManagerDebug.Instance.DebugOffsetTime += TimeSpan.FromHours(hours);
        UpdateInfo();
    }

    public void UpdateInfo() {
        currencyText.text = ManagerDAO.Instance.PlayerInfo.totalCurrency.ToString();
        // Metres go through Conversor.FromMToKm and are shown to one decimal place.
        kilometersText.text = BrireVio.Utils.Conversor.FromMToKm(ManagerDAO.Instance.PlayerInfo.totalMetersDriven).ToString("0.0");
        hoursOffsetText.text = ManagerDebug.Instance.DebugOffsetTime.TotalHours.ToString();
    }

    /// <summary>
    /// Every blueprint owned at once, saved without a toast for each.
    /// </summary>
    public void UnlockAllBluePritns() {
        foreach (CarID carID in Enum.GetValues(typeof(CarID)))
            foreach (BlueprintInfo blueprint in ManagerBlueprint.Instance.GetBlueprintsInfoByCarID(carID))
                blueprint.AmountOwned = Math.Max(blueprint.AmountOwned, 1);
        // A single save runs after the whole loop rather than one per blueprint.
        ManagerBlueprint.Instance.SaveGame();
        UpdateInfo();
    }

    /// <summary>
    /// Every blueprint, and every car of the catalogue owned.
    /// </summary>
    public void UnlockAndClaimAll() {
        // Blueprints come first, then each car in CarID order.
        UnlockAllBluePritns();
        foreach (CarID carID in Enum.GetValues(typeof(CarID)))
            ClaimCar(carID);
    }

    private void ClaimCar(CarID car) {
        CarInfo carInfo = ManagerCarInfo.Instance.GetCarInfoByCarID(car);
        // Cars with no info, or already owned, are skipped, so repeated calls do nothing more.
        if (carInfo != null && !carInfo.IsOwned())
            carInfo.UnlockCar();
    }
}
