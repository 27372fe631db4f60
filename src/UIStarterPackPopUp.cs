using System;
using System.Text;
using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// The Configure overrides take the popup's callback as Action&lt;NavPopUp&gt;, matching the
/// NavPopUp base signatures.
/// </summary>
public class UIStarterPackPopUp : NavPopUp {

    public TextMeshProUGUI lbTimer;

    public TextMeshProUGUI lbCurrency;

    public TextMeshProUGUI lbPrice;

    public TextMeshProUGUI lbPriceOld;

    private InAppStarterPack starter;

    /// <summary>
    /// TimeSpan can be negative, so a countdown built from it needs a lower bound before it is
    /// formatted.
    /// </summary>
    private TimeSpan timeSpan;

    private StringBuilder counterFormatted;

    private string currencyFormat;

    private InAppsManager.Placements_Purchase placement;

    private StringBuilder currencyStr;

    private void OnEnable() {

    }

    private void OnDisable() {

    }

    protected override void Start() {

    }

    public override void ConfigurePreShow(Action<NavPopUp> callback) {

    }

    public override void ConfigurePostShow(Action<NavPopUp> callback) {

    }

    public override void ConfigurePreHide(Action<NavPopUp> callback) {

    }

    public void Setup(InAppsManager.Placements_Purchase placement) {

    }

    private void UpdatePrice() {

    }

    private void UpdateRewardLabel() {

    }

    /// <summary>
    /// The float parameter lets this method be used as a per-tick time handler.
    /// </summary>
    private void OnElapsedTime(float elapsedTime) {

    }

    public void PurchasePack() {

    }
}
