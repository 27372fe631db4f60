/*
 * Collects gameplay, ad, purchase and UI events from across the game and sends them to the
 * Amplitude controller. It also sends to the GameAnalytics controller when a separate GA payload
 * is given. Each public Fire method builds a dictionary keyed by DataIds member names and passes
 * it with an EventType to FireEvent. Until Init creates the Amplitude controller, FireEvent stores
 * calls in pendingEventList, keeping one per event type. Init then sets isLegit from the install
 * source, replays the stored calls, sends start_app and runs the callback given to Initialize.
 * After that, events from installs not judged legit are dropped unless the caller sets
 * ignoreLegit.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using WELDALOR;
using System.Collections.Generic;

/// <summary>
/// A singleton driven through IManagerable: CanInitialize always answers true, and Initialize is
/// the entry point that starts the Init sequence.
/// </summary>
public class ManagerAnalytics : Singleton<ManagerAnalytics>, IManagerable
{
  /// <summary>
  /// Each member name becomes the event name through ToString, so renaming or respelling a member
  /// changes the name the services receive. The mixed casing, as in IAP_purchase next to iap_error,
  /// is sent as written.
  /// </summary>
  public enum EventType
  {
    IAP_purchase,
    start_app,
    start_game,
    car_unlocked,
    blueprint_found,
    challenge_start,
    challenge_ends,
    back_to_menu,
    zone_changed,
    photo_mode,
    customization,
    retention_claim,
    revenue,
    rewarded_video,
    IAP_clicked,
    countryIP,
    spawn_button,
    out_of_level,
    ad_delayed,
    ad_shown,
    interstitial,
    cloud_conflict,
    cloud_loading_error,
    car_claimed,
    garage_action_phase,
    iap_error,
    pop_up_triggered,
    pop_up_clicked,
    iap_shop_access,
    enter_free_view,
    login_social_button,
    enter_customization,
    overturned_animation_spawn,
    overturned_animation_clicked,
    toast_triggered,
    toast_clicked,
    ad_debug_event,
    beacon_triggered,
    cinematic_triggered,
    start_game_loading,
    start_app_loading,
    config_loading,
    low_memory,
    enter_pause,
    enter_main_menu_from_pause,
    enter_garage_from_pause,
    enter_photo_mode_from_pause,
    enter_iap_shop_from_pause,
    enter_progress_bar,
    IDFApopup_showed,
    series_start,
    series_end,
    series_enter_menu,
    bundle_bought,
    screen_view
  }

  public enum UserProperty
  {
    kilometers,
    ABI,
    AppABI,
    AppLanguage,
    challenges_completed,
    cars_unlocked,
    days_played,
    car_packs_unlocked,
    control_config,
    appstore,
    spawn_button,
    graphic_settings,
    drift_count,
    photo_mode,
    jump_button,
    camera,
    firebase_read,
    subscription_status,
    user_type,
    physics_user_group,
    login_social_status,
    hud_aspect_ratio,
    custom_sessionID,
    session_played,
    total_memory,
    memory_low_threshold,
    user_group
  }

  /// <summary>
  /// Parameter keys: every Fire method calls ToString on a member to get the dictionary key, so the
  /// member spelling is the key sent. The same key, such as time or result, carries different value
  /// types in different events.
  /// </summary>
  public enum DataIds
  {
    game_mode,
    car_id,
    unlock_type,
    blueprint_id,
    zone,
    jump_button,
    challenge_id,
    challenge_type,
    time,
    result,
    zone_to,
    zone_from,
    location,
    adplacement,
    currency_type,
    type,
    value,
    placement,
    network,
    item,
    server_result,
    server,
    is_legit,
    time_for_event,
    ad_type,
    time_from_call,
    garage_id,
    iap_error_type,
    pop_up_id,
    user_session,
    trigger_type,
    daily_type,
    physical_garage,
    car_owned,
    customization_item,
    paint_finish,
    customization_id,
    price_value,
    start_challenge_loading,
    section,
    toast_id,
    progress_percentage,
    did_time_out,
    challenge,
    achievement_id,
    claim,
    claimed_type,
    warning,
    drag,
    context,
    free_memory_mb,
    reserved_memory_mb,
    used_memory_mb,
    ad_unit_key,
    event_type,
    adapter_name,
    response_id,
    from,
    to,
    beacon_active,
    accepted,
    ab_group,
    stars,
    subscribed,
    monetized,
    screen
  }

  public enum LoginSocialPlacement
  {
    settings_alert_off,
    settings_alert_on,
    pop_up,
    entrypoint,
    challenge_start,
    challenge_end
  }

  public enum PhotoMode_Use
  {
    not_used,
    used_pause,
    used_workshop,
    used_both
  }

  public enum Camera_Use
  {
    default_exterior,
    exterior,
    interior,
    hood,
    wheel
  }

  public enum TypeOfUser
  {
    valid,
    no_metrics,
    dev
  }

  /// <summary>
  /// Holds the arguments of a FireEvent call made before the Amplitude controller exists, so Init
  /// can replay it with the same routing and legit override.
  /// </summary>
  private class EventParams
  {
    public Dictionary<string, object> dictData;
    public Dictionary<string, object> dictGA;
    public bool sendAmplitude;
    public bool ignoreLegit;
  }

  public string selectedUserGroup = "not_applicable";
  /// <summary>
  /// Null until Init runs; FireEvent and FireRevenue both treat null here as not yet initialized.
  /// </summary>
  private AmplitudeAnalitycsController amplitudeController;
  private IPLocationUtil ipLocation;
  private GetInstallerPlugin getInstallerPlugin;
  private Dictionary<string, object> userProperties;
  /// <summary>
  /// Set only by Init from the installer check. It is false before that, but events fired before
  /// Init are queued rather than filtered, so that default drops nothing.
  /// </summary>
  public bool isLegit
  {
    get;
    private set;
  }

  public RemoteParamsIF.DeviceType deviceType
  {
    get;
    private set;
  }

  public bool isValidCountry
  {
    get;
    private set;
  }

  public bool debugMetrics
  {
    get;
    private set;
  }

  public bool isPayingUser
  {
    get;
    private set;
  }

  private static Dictionary<string, string> BugsnagReport;
  private const string LastEventSent = "Last event sent";
  private const string LastEventQueued = "Last event queued";
  private const string QueuedEventCount = "Queued event count";
  private const string NoEvent = "None";
  private bool ipLocated = false;
  private static bool initializing = false;
  public ABIPrebuildTask abiPrebuildTask;
  public GameObject GameAnalyticsAddOnRef;
  private string advertisingID;
  private Action onInitializeCallback;
  /// <summary>
  /// True while pendingEventList holds calls not yet replayed. Init only reads the list when this
  /// is set, and that also guarantees the list was created.
  /// </summary>
  private bool pendingEvents;
  /// <summary>
  /// Keyed by event type, so a later call for the same type before Init replaces the earlier one.
  /// Two start_game calls leave only the second one's data to replay.
  /// </summary>
  private Dictionary<EventType, EventParams> pendingEventList;
  private string detectedCountry;
  private List<EventType> essentialEvents;
  public static Action OnAmplitudeReady = null;
  private bool pause = false;
  private bool pendingOnInitialize;
  private Action pendingOnInitializeAction;
  private bool pendingOnInitializeCallback;
  private bool startAppLaunched = false;
  private bool proccessingStartApp;
  private bool canSendFlyMetric;
  private Camera cachedCamera;
  public bool onlyEssentialMetrics
  {
    get;
    private set;
  }

  /// <summary>
  /// Undoes the OnEnable subscription, so a disabled or destroyed manager stops receiving the
  /// remote-config notification and re-enabling doesn't add a second handler.
  /// </summary>
  private void OnDisable()
  {
    ManagerResourcesRemoteConfig.OnRemoteConfigReaded -= this.OnRemoteConfigReaded;
  }

  public void Restart()
  {
  }

  public bool CanInitialize()
  {
    return true;
  }

  /// <summary>
  /// The callback is stored before Init because Init invokes it as its last step, after the queued
  /// events and start_app have gone out.
  /// </summary>
  public void Initialize(Action onInitialize)
  {
    this.onInitializeCallback = onInitialize;
    this.Init();
  }

  public void ApplicationPause()
  {
  }

  public void ApplicationResume()
  {
  }

  private void Update()
  {
  }

  private void OnEnable()
  {
    ManagerResourcesRemoteConfig.OnRemoteConfigReaded += this.OnRemoteConfigReaded;
  }

  /// <summary>
  /// Each remote-config notification produces one config_loading event stamped with the time since
  /// startup.
  /// </summary>
  private void OnRemoteConfigReaded()
  {
    this.FireRemoteConfigReadedTime();
  }

  private void OnIPLocated(string userCountry)
  {
  }

  public void SetAnalyticsUser()
  {
  }

  private bool IsAvailableCountry(string country)
  {
    return default;
  }

  private void OnIPLocationFailed()
  {
  }

  private void Init()
  {
    // Creating the controller switches FireEvent from queueing to sending, which the replay below
    // relies on: replayed calls reach the send path instead of being queued again.
    this.amplitudeController = new AmplitudeAnalitycsController();
    this.getInstallerPlugin = base.gameObject.AddComponent<GetInstallerPlugin>();
    // This must precede the replay, because FireEvent checks isLegit. Replaying first would judge
    // queued events against the default false and drop every one without ignoreLegit.
    this.isLegit = this.getInstallerPlugin.InstalledFromGooglePlay();
    if (this.pendingEvents)
    {
      // Replays each stored call with its original flags. The order is whatever the dictionary
      // enumeration yields, which is not guaranteed to match the order the calls were made.
      foreach (KeyValuePair<EventType, EventParams> pending in this.pendingEventList)
      {
        this.FireEvent(pending.Key, pending.Value.dictData, pending.Value.dictGA, pending.Value.sendAmplitude, pending.Value.ignoreLegit);
      }
      // The list is cleared after the loop, not inside it, because changing a Dictionary while
      // enumerating it throws.
      this.pendingEventList.Clear();
      this.pendingEvents = false;
    }
    // start_app is sent after the replay and reports the isLegit value just computed.
    this.FireStartApp(this.isLegit);
    // Null-conditional, so Initialize may be given a null callback.
    this.onInitializeCallback?.Invoke();
  }

  /// <summary>
  /// This method is public, so a call before Init queues a start_app. Init then replays that one
  /// and also sends its own.
  /// </summary>
  public void FireStartApp(bool isLegit)
  {
    // Sent whatever the install origin, since it is the event that reports it.
    this.FireEvent(EventType.start_app, new Dictionary<string, object> { { DataIds.is_legit.ToString(), isLegit } }, null, true, true);
  }

  /// <summary>
  /// Central dispatch for every event in this class. dictGA defaults to null through [Optional],
  /// and each Fire method here leaves it null, so their events reach Amplitude only.
  /// </summary>
  private void FireEvent(EventType eventType, Dictionary<string, object> dictData, [Optional] Dictionary<string, object> dictGA, bool sendAmplitude = true, bool ignoreLegit = false)
  {
    // Before Init the call is stored instead of sent, and no flag is checked yet. The flags are
    // applied when Init replays the call.
    if (this.amplitudeController == null)
    {
      if (this.pendingEventList == null)
      {
        this.pendingEventList = new Dictionary<EventType, EventParams>();
      }
      this.pendingEventList[eventType] = new EventParams { dictData = dictData, dictGA = dictGA, sendAmplitude = sendAmplitude, ignoreLegit = ignoreLegit };
      this.pendingEvents = true;
      return;
    }
    // After Init, a non-legit install sends nothing, GA included, unless ignoreLegit is true, as
    // start_app sets it.
    if (!this.isLegit && !ignoreLegit)
    {
      return;
    }
    // With sendAmplitude false and dictGA null, the call has no effect.
    if (sendAmplitude)
    {
      this.amplitudeController.LogEvent(eventType.ToString(), dictData);
    }
    if (dictGA != null)
    {
      // A new GameAnalytics controller is constructed for every call that has a GA payload.
      new GameAnalitycsController().LogEvent(eventType.ToString(), dictGA);
    }
  }

  private bool IsEventForGameAnalytics(EventType eventType)
  {
    return default;
  }

  /// <summary>
  /// Enum arguments are sent as their member names through ToString, while physicalGarage stays a
  /// boxed bool.
  /// </summary>
  public void FireStartGame(CarID carID, string gameMode, bool physicalGarage, AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID garageID)
  {
    this.FireEvent(EventType.start_game, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.game_mode.ToString(), gameMode },
      { DataIds.physical_garage.ToString(), physicalGarage },
      { DataIds.garage_id.ToString(), garageID.ToString() }
    });
  }

  public void FireCarUnlocked(CarID carID, CarUnlockedBy_Original unlockType)
  {
    this.FireEvent(EventType.car_unlocked, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.unlock_type.ToString(), unlockType.ToString() }
    });
  }

  /// <summary>
  /// Sends series_enter_menu with an empty, non-null parameter dictionary, as FireStartSeries and
  /// FireCloudLoadingError also do.
  /// </summary>
  public void FireOpenSeriesScreen()
  {
    this.FireEvent(EventType.series_enter_menu, new Dictionary<string, object>());
  }

  public void FireCarClaimed(CarID carID)
  {
    this.FireEvent(EventType.car_claimed, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() }
    });
  }

  /// <summary>
  /// blueprint_id is whatever AnalyticsConversor maps the id to, not the BlueprintID member name.
  /// The zone, mode and jump strings go as given.
  /// </summary>
  public void FireBlueprintFound(BlueprintID blueprintID, CarID carID, string zone, string gameMode, string jumpButton)
  {
    this.FireEvent(EventType.blueprint_found, new Dictionary<string, object>
    {
      { DataIds.blueprint_id.ToString(), AnalyticsConversor.BlueprintIDToOriginalBlueprint(blueprintID) },
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.zone.ToString(), zone },
      { DataIds.game_mode.ToString(), gameMode },
      { DataIds.jump_button.ToString(), jumpButton }
    });
  }

  /// <summary>
  /// Challenge id and type pass through AnalyticsConversor, and start_challenge_loading carries
  /// loadingTime as a boxed float.
  /// </summary>
  public void FireStartChallenge(ChallengeID challengeID, ChallengeType challengeType, string zone, float loadingTime)
  {
    this.FireEvent(EventType.challenge_start, new Dictionary<string, object>
    {
      { DataIds.challenge_id.ToString(), AnalyticsConversor.ChallengeIDToOriginalChallengeID(challengeID) },
      { DataIds.challenge_type.ToString(), AnalyticsConversor.ChallengeTypeToOriginal(challengeType) },
      { DataIds.zone.ToString(), zone },
      { DataIds.start_challenge_loading.ToString(), loadingTime }
    });
  }

  /// <summary>
  /// Here time and result are strings formatted by the caller, unlike series_end, where result is a
  /// bool.
  /// </summary>
  public void FireEndsChallenge(ChallengeID challengeID, string time, ChallengeType challengeType, string zone, string result)
  {
    this.FireEvent(EventType.challenge_ends, new Dictionary<string, object>
    {
      { DataIds.challenge_id.ToString(), AnalyticsConversor.ChallengeIDToOriginalChallengeID(challengeID) },
      { DataIds.time.ToString(), time },
      { DataIds.challenge_type.ToString(), AnalyticsConversor.ChallengeTypeToOriginal(challengeType) },
      { DataIds.zone.ToString(), zone },
      { DataIds.result.ToString(), result }
    });
  }

  public void FireStartSeries()
  {
    this.FireEvent(EventType.series_start, new Dictionary<string, object>());
  }

  /// <summary>
  /// score goes out under the value key as a string, stars as an int and result as a bool.
  /// </summary>
  public void FireEndSeries(bool result, string score, int stars, string placement)
  {
    this.FireEvent(EventType.series_end, new Dictionary<string, object>
    {
      { DataIds.result.ToString(), result },
      { DataIds.value.ToString(), score },
      { DataIds.stars.ToString(), stars },
      { DataIds.placement.ToString(), placement }
    });
  }

  /// <summary>
  /// context holds the name of the game state the player was in, and time holds waitSeconds as a
  /// float. In challenge_ends the same time key carries a string.
  /// </summary>
  public void FireBackToMenu(string gameMode, CarID carID, string zone, ActionPhaseLogic.GameState lastGameState, float waitSeconds)
  {
    this.FireEvent(EventType.back_to_menu, new Dictionary<string, object>
    {
      { DataIds.game_mode.ToString(), gameMode },
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.zone.ToString(), zone },
      { DataIds.context.ToString(), lastGameState.ToString() },
      { DataIds.time.ToString(), waitSeconds }
    });
  }

  public void FireZoneChanged(string zoneTo, string zoneFrom)
  {
    this.FireEvent(EventType.zone_changed, new Dictionary<string, object>
    {
      { DataIds.zone_to.ToString(), zoneTo },
      { DataIds.zone_from.ToString(), zoneFrom }
    });
  }

  /// <summary>
  /// Marked obsolete with error set to false, so callers still compile with a warning. It sends
  /// only car and currency, without the price and item keys of the overload below.
  /// </summary>
  [Obsolete("Obsolete: Colors", false)]
  public void FireCustomization(CarID carID, string currencyType)
  {
    this.FireEvent(EventType.customization, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.currency_type.ToString(), currencyType }
    });
  }

  /// <summary>
  /// price_value is info.currency and customization_id is the raw itemID, both passed unconverted.
  /// The enum fields go as member names.
  /// </summary>
  public void FireCustomization(Customization.PurchaseItem info)
  {
    this.FireEvent(EventType.customization, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), info.carID.ToString() },
      { DataIds.currency_type.ToString(), info.currencyType.ToString() },
      { DataIds.price_value.ToString(), info.currency },
      { DataIds.customization_item.ToString(), info.customizationItem.ToString() },
      { DataIds.paint_finish.ToString(), info.paintFinish.ToString() },
      { DataIds.customization_id.ToString(), info.itemID }
    });
  }

  public void FireCustomizationEnter(CarID carID, Customization.CustomizationPlacement placement)
  {
    this.FireEvent(EventType.enter_customization, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.placement.ToString(), placement.ToString() }
    });
  }

  /// <summary>
  /// value and userTrigger default to null through [Optional]. The null is still stored under its
  /// key rather than left out.
  /// </summary>
  public void FireRetentionClaim(string type, [Optional] string value, [Optional] string userTrigger)
  {
    this.FireEvent(EventType.retention_claim, new Dictionary<string, object>
    {
      { DataIds.daily_type.ToString(), type },
      { DataIds.value.ToString(), value },
      { DataIds.trigger_type.ToString(), userTrigger }
    });
  }

  public void FireRewardedVideo(string adplacement)
  {
    this.FireEvent(EventType.rewarded_video, new Dictionary<string, object>
    {
      { DataIds.adplacement.ToString(), adplacement }
    });
  }

  public void FireFlyFeature(CarID carID, string zone, string gamemode)
  {
  }

  /// <summary>
  /// Uses the same car, zone and mode keys as blueprint_found, under the out_of_level event.
  /// </summary>
  public void FireTriggerOutOfLevel(CarID carID, string zone, string gamemode)
  {
    this.FireEvent(EventType.out_of_level, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.zone.ToString(), zone },
      { DataIds.game_mode.ToString(), gamemode }
    });
  }

  public void FireCloudConflict(string conflict_type)
  {
    this.FireEvent(EventType.cloud_conflict, new Dictionary<string, object>
    {
      { DataIds.type.ToString(), conflict_type }
    });
  }

  public void FireCloudLoadingError()
  {
    this.FireEvent(EventType.cloud_loading_error, new Dictionary<string, object>());
  }

  public void FireGarageActionPhase(CarID carID, AIM_ExteriorPaintGarage_SceneTrigger.Garage_ID garageID)
  {
    this.FireEvent(EventType.garage_action_phase, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.garage_id.ToString(), garageID.ToString() }
    });
  }

  /// <summary>
  /// placement is the Network_Analytic_Placement member name, and network is the caller's string as
  /// given.
  /// </summary>
  public void FireInterstitial(Network_Analytic_Placement placement, string network)
  {
    this.FireEvent(EventType.interstitial, new Dictionary<string, object>
    {
      { DataIds.placement.ToString(), placement.ToString() },
      { DataIds.network.ToString(), network }
    });
  }

  public void FirePopUpTriggered(PopupsQuery.PopupType popupId, PopupsQuery.Placements placement, ManagerPopups.TriggerType triggerType)
  {
    this.FireEvent(EventType.pop_up_triggered, new Dictionary<string, object>
    {
      { DataIds.pop_up_id.ToString(), popupId.ToString() },
      { DataIds.placement.ToString(), placement.ToString() },
      { DataIds.trigger_type.ToString(), triggerType.ToString() }
    });
  }

  public void FirePopUpClicked(PopupsQuery.PopupType popupId)
  {
    this.FireEvent(EventType.pop_up_clicked, new Dictionary<string, object> { { DataIds.pop_up_id.ToString(), popupId.ToString() } });
  }

  /// <summary>
  /// Revenue goes to each service's own revenue report, with the price of reference of the product.
  /// </summary>
  public void FireRevenue(string currency, string productID, double realPrice, string receipt, string receiptSignature)
  {
    // Unlike FireEvent, revenue is not queued before Init and has no legit override. Without a
    // controller, or on a non-legit install, the purchase is not reported at all.
    if (this.amplitudeController == null || !this.isLegit)
    {
      return;
    }
    // Amplitude gets realPrice as revenue plus two properties: the currency and the reference
    // price AnalyticsConversor looks up for productID, so both prices travel in one record.
    this.amplitudeController.LogRevenue(productID, realPrice, receipt, receiptSignature, new Dictionary<string, object>
    {
      { DataIds.currency_type.ToString(), currency },
      { DataIds.price_value.ToString(), AnalyticsConversor.GetPriceReferenceFromProductID(productID) }
    });
    // GameAnalytics receives the same purchase data directly, without the currency_type and
    // price_value properties.
    new GameAnalitycsController().LogRevenue(currency, productID, realPrice, receipt, receiptSignature);
  }

  /// <summary>
  /// All three values are sent as ToString results; the item text is whatever StoreItem's ToString
  /// produces.
  /// </summary>
  public void FirePurchaseError(PurchaseFailureReasonCustom failureReason, InAppsManager.Placements_Purchase purchase_Placement, StoreItem storeItem)
  {
    this.FireEvent(EventType.iap_error, new Dictionary<string, object>
    {
      { DataIds.iap_error_type.ToString(), failureReason.ToString() },
      { DataIds.placement.ToString(), purchase_Placement.ToString() },
      { DataIds.item.ToString(), storeItem.ToString() }
    });
  }

  /// <summary>
  /// A car bundle granted: its id, whether it came as a subscription, and whether the player was past
  /// the monetization level.
  /// </summary>
  public void FireBundleBought(BundleID bundleID, bool subscribed, bool monetized)
  {
    // Both flags are sent as bools, and item carries the BundleID member name.
    this.FireEvent(EventType.bundle_bought, new Dictionary<string, object>
    {
      { DataIds.item.ToString(), bundleID.ToString() },
      { DataIds.subscribed.ToString(), subscribed },
      { DataIds.monetized.ToString(), monetized }
    });
  }

  /// <summary>
  /// A screen the player opened, by the name the screen reports.
  /// </summary>
  public void FireScreenView(string screenName)
  {
    // screenName is sent unchanged, with no check for null or empty.
    this.FireEvent(EventType.screen_view, new Dictionary<string, object> { { DataIds.screen.ToString(), screenName } });
  }

  public void FireOpenStore(UIStore.Placement placement)
  {
    // placement is sent as the UIStore.Placement member name under iap_shop_access.
    this.FireEvent(EventType.iap_shop_access, new Dictionary<string, object> { { DataIds.placement.ToString(), placement.ToString() } });
  }

  public void FireLogInSocial(LoginSocialPlacement placement)
  {
    // Uses this class's own LoginSocialPlacement member names as the placement values.
    this.FireEvent(EventType.login_social_button, new Dictionary<string, object>
    {
      { DataIds.placement.ToString(), placement.ToString() }
    });
  }

  public void FireEnterFreeView(UIFreeCamMode.AccessPlacement placement, CarID carID, bool owned, string customizationID)
  {
    // car_owned is a bool and customization_id is the caller's string.
    this.FireEvent(EventType.enter_free_view, new Dictionary<string, object>
    {
      { DataIds.placement.ToString(), placement.ToString() },
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.car_owned.ToString(), owned },
      { DataIds.customization_id.ToString(), customizationID }
    });
  }

  public void FireCarOverturned(CarID carID, Zone zone, GameMode gameMode, Vector3 carPosition, Vector3 mapSection, ChallengeType challengeType)
  {
    // location and section are the string forms of the two Vector3 values, so they arrive as text,
    // not numbers.
    this.FireEvent(EventType.overturned_animation_spawn, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.zone.ToString(), zone.ToString() },
      { DataIds.game_mode.ToString(), gameMode.ToString() },
      { DataIds.location.ToString(), carPosition.ToString() },
      { DataIds.section.ToString(), mapSection.ToString() },
      { DataIds.challenge_type.ToString(), challengeType.ToString() }
    });
  }

  public void FireSpawnOverturned(CarID carID, Zone zone, GameMode gameMode, Vector3 carPosition, Vector3 mapSection, ChallengeType challengeType, float clickTime)
  {
    // Sends the same keys as overturned_animation_spawn plus time as the clickTime float, so the
    // two events can be matched on car, place and mode.
    this.FireEvent(EventType.overturned_animation_clicked, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.zone.ToString(), zone.ToString() },
      { DataIds.game_mode.ToString(), gameMode.ToString() },
      { DataIds.location.ToString(), carPosition.ToString() },
      { DataIds.section.ToString(), mapSection.ToString() },
      { DataIds.challenge_type.ToString(), challengeType.ToString() },
      { DataIds.time.ToString(), clickTime }
    });
  }

  public void FireUnlockProgressToastTriggered(CarID carID, Zone zone, float percentage)
  {
    // progress_percentage is sent exactly as passed; this method neither scales nor clamps it.
    this.FireEvent(EventType.toast_triggered, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.zone.ToString(), zone.ToString() },
      { DataIds.progress_percentage.ToString(), percentage }
    });
  }

  public void FireUnlockprogressToastClicked(CarID carID, Zone zone)
  {
    this.FireEvent(EventType.toast_clicked, new Dictionary<string, object>
    {
      { DataIds.car_id.ToString(), carID.ToString() },
      { DataIds.zone.ToString(), zone.ToString() }
    });
  }

  public void FireAdEvent(string adUnit, string adEventType, string adapterName, string responseID)
  {
    // All four ad values are the caller's strings, sent together under ad_debug_event.
    this.FireEvent(EventType.ad_debug_event, new Dictionary<string, object>
    {
      { DataIds.ad_unit_key.ToString(), adUnit },
      { DataIds.event_type.ToString(), adEventType },
      { DataIds.adapter_name.ToString(), adapterName },
      { DataIds.response_id.ToString(), responseID }
    });
  }

  public void FireBeaconTriggered(string from, string to)
  {
    this.FireEvent(EventType.beacon_triggered, new Dictionary<string, object>
    {
      { DataIds.from.ToString(), from },
      { DataIds.to.ToString(), to }
    });
  }

  public void FireCinematicTriggered(string from, string to, bool beaconActive)
  {
    // Sends the same from and to keys as beacon_triggered, plus beaconActive as a bool.
    this.FireEvent(EventType.cinematic_triggered, new Dictionary<string, object>
    {
      { DataIds.from.ToString(), from },
      { DataIds.to.ToString(), to },
      { DataIds.beacon_active.ToString(), beaconActive }
    });
  }

  public void FireStartGameLoadedTime()
  {
  }

  public void FireRemoteConfigReadedTime()
  {
    // Time.realtimeSinceStartup is seconds since launch as a float, unaffected by time scale, so
    // the value records when the remote config arrived relative to app start.
    this.FireEvent(EventType.config_loading, new Dictionary<string, object>
    {
      { DataIds.time.ToString(), Time.realtimeSinceStartup }
    });
  }

  public void FireStartAppLoadedTime()
  {
    // Uses the same time stamp as config_loading, so the two events can be compared on one clock.
    this.FireEvent(EventType.start_app_loading, new Dictionary<string, object>
    {
      { DataIds.time.ToString(), Time.realtimeSinceStartup }
    });
  }

  public void FireLowMemory(string context, int freeMb, int reservedMb, int usedMb)
  {
    // The memory figures are the caller's integers, sent unchanged under keys named in megabytes.
    this.FireEvent(EventType.low_memory, new Dictionary<string, object>
    {
      { DataIds.context.ToString(), context },
      { DataIds.free_memory_mb.ToString(), freeMb },
      { DataIds.reserved_memory_mb.ToString(), reservedMb },
      { DataIds.used_memory_mb.ToString(), usedMb }
    });
  }

  public void FireEnterPauseMenu(ActionPhaseLogic.GameState currentGameState)
  {
    // context is the member name of the game state current when the pause menu opened.
    this.FireEvent(EventType.enter_pause, new Dictionary<string, object>
    {
      { DataIds.context.ToString(), currentGameState.ToString() }
    });
  }

  public void FireEnterGarageFromPause(ActionPhaseLogic.GameState lastGameState, float waitSeconds)
  {
    // Same context and time pattern as back_to_menu: the game state left and waitSeconds as a
    // float.
    this.FireEvent(EventType.enter_garage_from_pause, new Dictionary<string, object>
    {
      { DataIds.context.ToString(), lastGameState.ToString() },
      { DataIds.time.ToString(), waitSeconds }
    });
  }

  public void FireEnterPhotoModeFromPause(ActionPhaseLogic.GameState gameState, float waitSeconds)
  {
    // Same context and time layout as enter_garage_from_pause, under the photo-mode event.
    this.FireEvent(EventType.enter_photo_mode_from_pause, new Dictionary<string, object>
    {
      { DataIds.context.ToString(), gameState.ToString() },
      { DataIds.time.ToString(), waitSeconds }
    });
  }

  public void FireEnterShopFromPause(ActionPhaseLogic.GameState gameState, float waitSeconds)
  {
    // Same context and time layout, under the shop-from-pause event.
    this.FireEvent(EventType.enter_iap_shop_from_pause, new Dictionary<string, object>
    {
      { DataIds.context.ToString(), gameState.ToString() },
      { DataIds.time.ToString(), waitSeconds }
    });
  }

  public void FireEnterProgressBar(ActionPhaseLogic.GameState gameState, string achievementID, bool claim, string claimed_type, bool warning, bool drag)
  {
    // claim, warning and drag go as bools, and achievementID and claimed_type as the caller's
    // strings.
    this.FireEvent(EventType.enter_progress_bar, new Dictionary<string, object>
    {
      { DataIds.context.ToString(), gameState.ToString() },
      { DataIds.achievement_id.ToString(), achievementID },
      { DataIds.claim.ToString(), claim },
      { DataIds.claimed_type.ToString(), claimed_type },
      { DataIds.warning.ToString(), warning },
      { DataIds.drag.ToString(), drag }
    });
  }

  public void RefreshUserProperties()
  {
  }

  private void AbstractSetUserProperties(Dictionary<string, object> userProperties)
  {
  }

  public string GetAspectRatio()
  {
    return default;
  }

  public string Name()
  {
    return default;
  }

  public Dictionary<string, string> ReportLink()
  {
    return default;
  }

  static ManagerAnalytics()
  {
  }

  public bool SendsMetrics
  {
    get
    {
      return default;
    }
  }

  public bool CoppaDependency
  {
    get;
    set;
  }

  public bool initialized
  {
    get;
    set;
  }
}
