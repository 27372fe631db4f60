/// <summary>
/// Holds per-pop-up settings and drives the store's purchase buttons and a bonus pop-up.
/// PopupBehaviour is a serializable settings record, and its Setup counts each showing in
/// timesShowed. StoreItemButton looks up its InApp from storeItem in Start and writes that item's
/// price into lbPrice. It listens to InAppsManager's static PurchaseDone and InAppsAreReady events
/// only between OnEnable and OnDisable, and buys the item on click. RemoveAdsButton hides itself
/// once remove-ads is owned or its own item is bought, and StarterPackButton opens a pop-up instead
/// of buying. UIBonification is a NavPopUp set up with either a store item or a currency amount,
/// plus the BonificationTrigger that caused it.
/// </summary>
[System.Serializable]
[Il2CppDummyDll.TokenAttribute(Token = "0x2000276")]
public class PopupBehaviour {
    /// <summary>
    /// Counts showings. It starts at 0 on a new instance and goes up by one on each Setup call. As
    /// a public field of a serializable class it is saved with the rest of the settings, and any
    /// other code can read or reset it.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x400100B")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
    public int timesShowed;
    [Il2CppDummyDll.TokenAttribute(Token = "0x170000D3")]
    public float regularTimer {
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001381")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A16C", Offset = "0xA0A16C", VA = "0xA0A16C")]
        get;
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001380")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A164", Offset = "0xA0A164", VA = "0xA0A164")]
        private set;
    }
    [Il2CppDummyDll.TokenAttribute(Token = "0x170000D4")]
    public float firstTimer {
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001383")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A17C", Offset = "0xA0A17C", VA = "0xA0A17C")]
        get;
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001382")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A174", Offset = "0xA0A174", VA = "0xA0A174")]
        private set;
    }
    [Il2CppDummyDll.TokenAttribute(Token = "0x170000D5")]
    public float firstSessionTimer {
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001385")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A18C", Offset = "0xA0A18C", VA = "0xA0A18C")]
        get;
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001384")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A184", Offset = "0xA0A184", VA = "0xA0A184")]
        private set;
    }
    /// <summary>
    /// The field-targeted SerializeField makes Unity serialize this auto-property's backing field,
    /// so the value can be set in the inspector even though the setter is private.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x170000D6")]
    [field: UnityEngine.SerializeField]
    public PopupsQuery.PopupType popupType {
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001387")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A19C", Offset = "0xA0A19C", VA = "0xA0A19C")]
        get;
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001386")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A194", Offset = "0xA0A194", VA = "0xA0A194")]
        private set;
    }
    /// <summary>
    /// The private setter only stops outside code from replacing the list. Any caller can still add
    /// or remove entries through the returned reference.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x170000D7")]
    public System.Collections.Generic.List<PopupsQuery.Placements> availableScreens {
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001389")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A1AC", Offset = "0xA0A1AC", VA = "0xA0A1AC")]
        get;
        [Il2CppDummyDll.TokenAttribute(Token = "0x6001388")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A1A4", Offset = "0xA0A1A4", VA = "0xA0A1A4")]
        private set;
    }
    [Il2CppDummyDll.TokenAttribute(Token = "0x170000D8")]
    public int priority {
        [Il2CppDummyDll.TokenAttribute(Token = "0x600138B")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A1BC", Offset = "0xA0A1BC", VA = "0xA0A1BC")]
        get;
        [Il2CppDummyDll.TokenAttribute(Token = "0x600138A")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A1B4", Offset = "0xA0A1B4", VA = "0xA0A1B4")]
        private set;
    }
    [Il2CppDummyDll.TokenAttribute(Token = "0x170000D9")]
    public int sessions {
        [Il2CppDummyDll.TokenAttribute(Token = "0x600138D")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A1CC", Offset = "0xA0A1CC", VA = "0xA0A1CC")]
        get;
        [Il2CppDummyDll.TokenAttribute(Token = "0x600138C")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A1C4", Offset = "0xA0A1C4", VA = "0xA0A1C4")]
        private set;
    }
    [Il2CppDummyDll.TokenAttribute(Token = "0x170000DA")]
    public int timesPerSession {
        [Il2CppDummyDll.TokenAttribute(Token = "0x600138F")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A1DC", Offset = "0xA0A1DC", VA = "0xA0A1DC")]
        get;
        [Il2CppDummyDll.TokenAttribute(Token = "0x600138E")]
        [Il2CppDummyDll.AddressAttribute(RVA = "0xA0A1D4", Offset = "0xA0A1D4", VA = "0xA0A1D4")]
        private set;
    }
    /// <summary>
    /// Rolled types that are shown in place of this pop-up (ManagerPopups.CheckConditions).
    /// </summary>
    public System.Collections.Generic.List<PopupsQuery.PopupType> postponeOptions;
    public bool dontLogTimerOnPostpone;
    /// <summary>
    /// The credits (or high score, for rate-us) that the pop-up's condition compares with.
    /// </summary>
    public int creditsToPopup;
    /// <summary>
    /// Readies the pop-up for a showing, which it counts.
    /// </summary>
    public void Setup() { timesShowed++; }
}

/// <summary>
/// Sells the remove-ads item and takes itself off screen once that item is owned. Price display,
/// event wiring and the purchase itself all come from StoreItemButton.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x2000278")]
public class RemoveAdsButton : StoreItemButton {
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001015")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
    public Starterpack_Placement placement;
    [Il2CppDummyDll.TokenAttribute(Token = "0x6001395")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA0D9E8", Offset = "0xA0D9E8", VA = "0xA0D9E8", Slot = "5")]
    protected override void OnEnable() {
        // The base call comes first so the button subscribes to the purchase events and refreshes
        // its price. If it then deactivates its GameObject, Unity runs OnDisable, which removes
        // those same handlers, so no subscription is left behind.
        base.OnEnable();
        // Once the ads are removed there is nothing left to sell here.
        if (ManagerAds.Instance.HasRemoveAds())
            gameObject.SetActive(false);
    }
    /// <summary>
    /// Replaces the base behaviour rather than extending it: the price is not refreshed here.
    /// Purchases of any other StoreItem are ignored, and only buying this button's own storeItem
    /// hides it.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x6001396")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA0DAAC", Offset = "0xA0DAAC", VA = "0xA0DAAC", Slot = "7")]
    public override void OnPurchaseDone(StoreItem item, bool currentPurchase) {
        if (item == storeItem)
            gameObject.SetActive(false);
    }
    /// <summary>
    /// Keeps the base purchase path: the InApp found in SetupElement is bought with
    /// placementPurchase.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x6001397")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA0DAE8", Offset = "0xA0DAE8", VA = "0xA0DAE8", Slot = "12")]
    public override void ClickAction() { base.ClickAction(); }
    [Il2CppDummyDll.TokenAttribute(Token = "0x6001398")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA0DAF0", Offset = "0xA0DAF0", VA = "0xA0DAF0")]
    public RemoveAdsButton() { }
}

/// <summary>
/// Inherits price lookup, price display and event handling from StoreItemButton, but a click opens
/// a pop-up instead of buying directly.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x2000279")]
public class StarterPackButton : StoreItemButton {
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001016")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
    public Starterpack_Placement placement;
    /// <summary>
    /// No purchase happens here. The navigation manager shows a UIStarterPackPopUp, and this
    /// button's placementPurchase is passed to its Setup.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x6001399")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA54BA8", Offset = "0xA54BA8", VA = "0xA54BA8", Slot = "12")]
    public override void ClickAction() { UINavigationManager.Instance.ShowPopUp<UIStarterPackPopUp>().Setup(placementPurchase); }
    [Il2CppDummyDll.TokenAttribute(Token = "0x600139A")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA54BE8", Offset = "0xA54BE8", VA = "0xA54BE8")]
    public StarterPackButton() { }
}

/// <summary>
/// Base button tied to one StoreItem. Start resolves the matching InApp through InAppsManager,
/// UpdateElement shows its price, and ClickAction buys it. Subclasses override the virtual steps to
/// change what is shown or what a click does.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x200027A")]
public class StoreItemButton : UnityEngine.MonoBehaviour {
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001017")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
    public StoreItem storeItem;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001018")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
    protected InApp item;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001019")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
    public UnityEngine.UI.Text lbPrice;
    [Il2CppDummyDll.TokenAttribute(Token = "0x400101A")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
    public InAppsManager.Placements_Purchase placementPurchase;
    /// <summary>
    /// Start runs once, after the first OnEnable. This is where item gets its value, so any call
    /// that dereferences item depends on Start having run.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x600139B")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA54FD4", Offset = "0xA54FD4", VA = "0xA54FD4", Slot = "4")]
    protected virtual void Start() { SetupElement(); }
    [Il2CppDummyDll.TokenAttribute(Token = "0x600139C")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA550D0", Offset = "0xA550D0", VA = "0xA550D0", Slot = "5")]
    protected virtual void OnEnable() {
        // The events are static, so these handlers keep this component reachable until OnDisable
        // removes them. Pairing each += with a -= also prevents a second subscription after a
        // disable/enable cycle.
        InAppsManager.PurchaseDone += OnPurchaseDone;
        InAppsManager.InAppsAreReady += OnInappReady;
        // On the first activation OnEnable runs before Start, so item is still null and
        // SetupElement will fill in the price. On later re-enables item is set, and the price is
        // refreshed straight away.
        if (item != null)
            UpdateElement();
    }
    [Il2CppDummyDll.TokenAttribute(Token = "0x600139D")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA551AC", Offset = "0xA551AC", VA = "0xA551AC", Slot = "6")]
    protected virtual void OnDisable() {
        InAppsManager.PurchaseDone -= OnPurchaseDone;
        InAppsManager.InAppsAreReady -= OnInappReady;
    }
    /// <summary>
    /// Both arguments are ignored here: any purchase refreshes this button. Subclasses such as
    /// RemoveAdsButton override it to react only to their own item.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x600139E")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA5527C", Offset = "0xA5527C", VA = "0xA5527C", Slot = "7")]
    public virtual void OnPurchaseDone(StoreItem item, bool currentPurchase) { UpdateElement(); }
    [Il2CppDummyDll.TokenAttribute(Token = "0x600139F")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA55280", Offset = "0xA55280", VA = "0xA55280", Slot = "8")]
    protected virtual void SetupElement() {
        // The lookup key is the serialized storeItem. UpdateElement runs right after, so the price
        // label is filled in as soon as the item is known.
        item = InAppsManager.Instance.GetInappByItemID(storeItem);
        UpdateElement();
    }
    /// <summary>
    /// The store's price once it answers, the price without internet until then.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A0")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA5533C", Offset = "0xA5533C", VA = "0xA5533C", Slot = "9")]
    protected virtual void UpdateIAPPrice() { lbPrice.text = item.GetPrice(); }
    /// <summary>
    /// Raised by InAppsManager when its in-apps are ready. The price is read again so the label can
    /// move on from its earlier value.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A1")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA554BC", Offset = "0xA554BC", VA = "0xA554BC", Slot = "10")]
    protected virtual void OnInappReady() { UpdateIAPPrice(); }
    /// <summary>
    /// Extension point for refreshing the whole element. In this class it only refreshes the price,
    /// and OnEnable, SetupElement and OnPurchaseDone all go through it.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A2")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA555E8", Offset = "0xA555E8", VA = "0xA555E8", Slot = "11")]
    protected virtual void UpdateElement() { UpdateIAPPrice(); }
    /// <summary>
    /// Buys the InApp resolved in SetupElement, passing placementPurchase along with the purchase
    /// call.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A3")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0xA54BAC", Offset = "0xA54BAC", VA = "0xA54BAC", Slot = "12")]
    public virtual void ClickAction() { item.DoPurchase(placementPurchase); }
}

/// <summary>
/// Pop-up driven by the navigation system through ConfigurePreShow and ConfigurePostHide. Its
/// fields hold a credit image and sprite formats, text labels, VIP objects, an audio event, two
/// particle effects and a currency sequence, plus the amount gained and a closing flag.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x200027B")]
public class UIBonification : NavPopUp {
    /// <summary>
    /// Static, so it is shared by every instance. Listeners subscribe on the class rather than on a
    /// particular pop-up.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x400101B")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
    public static UnityEngine.Events.UnityAction OnCloseBonificationPopUp;
    [Il2CppDummyDll.TokenAttribute(Token = "0x400101C")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x88")]
    public UnityEngine.UI.Image spCreditImage;
    [Il2CppDummyDll.TokenAttribute(Token = "0x400101D")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x90")]
    public UnityEngine.Sprite standardCurrencySprite;
    [Il2CppDummyDll.TokenAttribute(Token = "0x400101E")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x98")]
    public string bonificationSpriteFormat;
    [Il2CppDummyDll.TokenAttribute(Token = "0x400101F")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA0")]
    public TMPro.TextMeshProUGUI lbBonificationText;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001020")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA8")]
    public string creditSpriteFormat;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001021")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xB0")]
    public TMPro.TextMeshProUGUI lbCreditCountText;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001022")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xB8")]
    public UnityEngine.GameObject vipLabel;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001023")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC0")]
    public UnityEngine.GameObject vipText;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001024")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC8")]
    public Audio.ManagerAudio.UI_AudioEvent_Panel audioEvent;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001025")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xD0")]
    public UIParticleSystemFX particlesFX;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001026")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xD8")]
    public UIParticleSystemFX constantParticles;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001027")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xE0")]
    public AimSequence currencySequenceFX;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001028")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xE8")]
    int currencyGain;
    [Il2CppDummyDll.TokenAttribute(Token = "0x4001029")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xEC")]
    bool closing;
    /// <summary>
    /// WaitForSecondsRealtime counts unscaled time, so these waits still elapse when Time.timeScale
    /// is 0.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x400102A")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xF0")]
    UnityEngine.WaitForSecondsRealtime waitAfterExplosion;
    [Il2CppDummyDll.TokenAttribute(Token = "0x400102B")]
    [Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xF8")]
    UnityEngine.WaitForSecondsRealtime waitCurrency;
    /// <summary>
    /// Two entry points: one takes a StoreItem and the other a plain currency amount. Both also
    /// take the trigger that explains why the bonus is granted.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A5")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CE0FC", Offset = "0x9CE0FC", VA = "0x9CE0FC")]
    public void Setup(StoreItem storeItem, UIBonification.BonificationTrigger placement) { }
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A6")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CE52C", Offset = "0x9CE52C", VA = "0x9CE52C")]
    public void Setup(int currency, UIBonification.BonificationTrigger placement) { }
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A7")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CE794", Offset = "0x9CE794", VA = "0x9CE794", Slot = "10")]
    public override void ConfigurePreShow(System.Action<NavPopUp> callback) { }
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A8")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CE7A0", Offset = "0x9CE7A0", VA = "0x9CE7A0", Slot = "14")]
    public override void ConfigurePostHide(System.Action<NavPopUp> callback) { }
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013A9")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CE88C", Offset = "0x9CE88C", VA = "0x9CE88C")]
    public void Close() { }
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013AA")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CE93C", Offset = "0x9CE93C", VA = "0x9CE93C")]
    public void OnMainAnimationCompleted() { }
    /// <summary>
    /// Declared as an IEnumerator, so its steps only advance while something iterates it, such as a
    /// Unity coroutine.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013AB")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CE8CC", Offset = "0x9CE8CC", VA = "0x9CE8CC")]
    [Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x80E1B0", Offset = "0x80E1B0")]
    System.Collections.IEnumerator LaunchParticleEffectsAndClose() { return null; }
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013AC")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CE9A4", Offset = "0x9CE9A4", VA = "0x9CE9A4")]
    string LocalizationLabelID(UIBonification.BonificationTrigger placement) { return default(string); }
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013AD")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CEA14", Offset = "0x9CEA14", VA = "0x9CEA14")]
    public UIBonification() { }
    [Il2CppDummyDll.TokenAttribute(Token = "0x60013AE")]
    [Il2CppDummyDll.AddressAttribute(RVA = "0x9CEAAC", Offset = "0x9CEAAC", VA = "0x9CEAAC")]
    static UIBonification() { }
    /// <summary>
    /// Each value is given an explicit number from 0 to 8. Adding, reordering or removing members
    /// does not shift the numbers of the existing ones.
    /// </summary>
    [Il2CppDummyDll.TokenAttribute(Token = "0x20005BD")]
    public enum BonificationTrigger {
        [Il2CppDummyDll.TokenAttribute(Token = "0x4002298")]
        none = 0,
        [Il2CppDummyDll.TokenAttribute(Token = "0x4002299")]
        Distance_Reward = 1,
        [Il2CppDummyDll.TokenAttribute(Token = "0x400229A")]
        Daily_Reward = 2,
        [Il2CppDummyDll.TokenAttribute(Token = "0x400229B")]
        IAP_Purchase = 3,
        [Il2CppDummyDll.TokenAttribute(Token = "0x400229C")]
        Video_Reward = 4,
        [Il2CppDummyDll.TokenAttribute(Token = "0x400229D")]
        Challenge_Reward = 5,
        [Il2CppDummyDll.TokenAttribute(Token = "0x400229E")]
        VIP_daily_Reward = 6,
        [Il2CppDummyDll.TokenAttribute(Token = "0x400229F")]
        VIP_Subscription = 7,
        [Il2CppDummyDll.TokenAttribute(Token = "0x40022A0")]
        Starter_Pack = 8,
    }
}
