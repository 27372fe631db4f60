using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Each tab is a Canvas, and NewTabShowed is typed to receive the Canvas that was shown.
/// </summary>
public class UICheats : NavScreen {

    public Action<Canvas> NewTabShowed;

    public Canvas bluePrintCanvas;

    public Canvas challengeCanvas;

    public Canvas generalCanvas;

    public Image playerBtnImage;

    public Image bluePrintBtnImage;

    public Image challengeBtnImage;

    private List<Canvas> tabs;

    /// <summary>
    /// Header is an inspector-only attribute; it groups these Text fields and does not change
    /// runtime behaviour.
    /// </summary>
    [Header("Sliders")]
    public Text currencyText;

    public Text kilometersText;

    public Text hoursOffsetText;

    private bool bannerActive;

    public override void ConfigureTopBars() {

    }

    public override void ConfigurePostShow(Action<NavScreen> callback) {

    }

    public override void ConfigurePreHide(Action<NavScreen> callback) {

    }

    protected override void Start() {

    }

    public void BluePrintTab() {

    }

    public void ChallengeTab() {

    }

    public void GeneralTab() {

    }

    private void ShowTab(Canvas mCanvas) {

    }

    public void AddBluePrint(CarID carID) {

    }

    /// <summary>
    /// The int parameters let UI buttons wired in the inspector pass a fixed amount.
    /// </summary>
    public void AddCurrency(int amount) {

    }

    public void AddDistance(int amount) {

    }

    public void AddTimeOffset(int hours) {

    }

    public void UpdateInfo() {

    }

    public void UnlockAllBluePritns() {

    }

    public void UnlockAndClaimAll() {

    }

    private void ClaimCar(CarID car) {

    }
}
