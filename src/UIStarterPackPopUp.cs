/*
 * A pop-up offering the starter in-app pack. On show it reads the pack from the in-app query, then
 * fills in its price, the undiscounted price, the currency reward and a countdown. While enabled,
 * it refreshes the countdown on each elapsed-time tick and the prices whenever in-app products
 * become ready, so prices that arrive after opening still appear. Setup stores the placement that
 * PurchasePack passes to the purchase.
 */
using System;
using System.Text;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class UIStarterPackPopUp : NavPopUp {

    public TextMeshProUGUI lbTimer;

    public TextMeshProUGUI lbCurrency;

    public TextMeshProUGUI lbPrice;

    public TextMeshProUGUI lbPriceOld;

    private InAppStarterPack starter;

    private TimeSpan timeSpan;

    private StringBuilder counterFormatted;

    private string currencyFormat;

    private InAppsManager.Placements_Purchase placement;

    private StringBuilder currencyStr;

    private void OnEnable() {
        TimeManager.OnElapsedTime += OnElapsedTime;
        InAppsManager.InAppsAreReady += UpdatePrice;
    }

    private void OnDisable() {
        TimeManager.OnElapsedTime -= OnElapsedTime;
        InAppsManager.InAppsAreReady -= UpdatePrice;
    }

    protected override void Start() {
        base.Start();
    }

    public override void ConfigurePreShow(Action<NavPopUp> callback) {
        starter = InAppsManager.Instance.inappsQuery.GetStarterPack();
        // N0 groups thousands with no decimals in the current culture, for example 25000 as 25,000
        // in English cultures.
        currencyFormat = "N0";
        UpdatePrice();
        UpdateRewardLabel();
        // Called with zero so the timer is filled before the first tick; the argument itself is
        // ignored.
        OnElapsedTime(0f);
        base.ConfigurePreShow(callback);
    }

    public override void ConfigurePostShow(Action<NavPopUp> callback) {
        base.ConfigurePostShow(callback);
    }

    public override void ConfigurePreHide(Action<NavPopUp> callback) {
        base.ConfigurePreHide(callback);
    }

    public void Setup(InAppsManager.Placements_Purchase placement) {
        this.placement = placement;
    }

    /// <summary>
    /// The pack's price, and the price of the same pack without its discount.
    /// </summary>
    private void UpdatePrice() {
        // Also reached from the in-app ready event, which can fire before any show has set
        // starter.
        if (starter == null)
            return;
        lbPrice.text = starter.GetPrice();
        // With ?., the old price text becomes null, so it shows empty when that product is not
        // found.
        lbPriceOld.text = InAppsManager.Instance.GetInappByItemID(StoreItem.starter_no_discount)?.GetPrice();
    }

    private void UpdateRewardLabel() {
        currencyStr = new StringBuilder(starter.currency.ToString(currencyFormat));
        lbCurrency.text = currencyStr.ToString();
    }

    private void OnElapsedTime(float elapsedTime) {
        timeSpan = TimeManagerImpl.instance.timeDataInfo.RemainingStarterPackTime();
        // Clamped so an expired offer reads 00:00:00 rather than negative fields.
        if (timeSpan < TimeSpan.Zero)
            timeSpan = TimeSpan.Zero;
        // Hours come from TotalHours, so they run past 24: 1 day, 2 h, 3 min and 4 s shows as
        // 26:03:04. One StringBuilder is cleared and reused on every tick.
        counterFormatted = (counterFormatted ?? new StringBuilder()).Clear().AppendFormat("{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
        lbTimer.text = counterFormatted.ToString();
    }

    public void PurchasePack() {
        starter.DoPurchase(placement);
    }
}
