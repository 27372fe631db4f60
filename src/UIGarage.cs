/*
 * Garage screen that shows one car at a time from carsPool and lets the player claim, buy,
 * customise or drive it, or move on to offers and rewards. UIGarageScroll reports picks to
 * _SelectCar. That method sets currentSelectedCar, shows the car through GarageDummiesReferences
 * and raises CarSelected, and the requirements panel and buttons are then refreshed from that
 * selection. Ownership, bundle and daily-offer events subscribed in OnEnable refresh the same
 * parts. Readiness is raised by two separate coroutines, so GarageIsReady can fire more than once
 * per showing. Driving stores the car as the player's selected car and navigates to the game-mode
 * screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIGarage : NavScreen
{
	#region SerializedFields
	/// <summary>
	/// These events are static, so they are shared by every garage instance. GarageIsReady is
	/// raised by both readiness coroutines, and CarSelected is raised by _SelectCar with the chosen
	/// CarStatus.
	/// </summary>
	public static Action GarageIsReady;
	public static Action<CarStatus> CarSelected;

	private UIGarageScroll scroll;
	private Vector3 carPoolPosition;

	private VeilBack_CameraPosition _backVeilPosition;
	private GarageDummiesReferences garageDummies;

	/// <summary>
	/// GetExternalReferences hands this same array to GarageDummiesReferences. Changes to its
	/// entries, such as the owned and locked flags set in UpdateCarCollection, are seen there as
	/// well.
	/// </summary>
	public CarStatus[] carsPool;

	public ShopManager shopManager => ShopManager.instance;
	/// <summary>
	/// The garage's car display, which shows a car to unlock in place of the others.
	/// </summary>
	public GarageDummiesReferences createVirtualCarMode => garageDummies;

	private CarStatus _currentSelectedCar;

	[NonSerialized] public GameObject driveLocked;

	#endregion

	[Header("Requirements")]
	public UIGarageRequirements requirements;

	public UIGarageInteractionBtn interactionBtn;
	public UIGarageInteractionBtn playBtn;
	public GameObject requirementsPanel;
	public RectTransform requirements_spCuad;

	public GameObject bundleBtn;
	public RawImage[] carPackRawImages;
	public TextMeshProUGUI bundleOfferText;

	public GameObject starterPackBtn;
	public RawImage starterPackCarRawImage;

	public TextMeshProUGUI lbCarCollection;
	/// <summary>
	/// This counter is static, so the Drive It click count keeps growing across garage instances
	/// while the app runs.
	/// </summary>
	private static int numDriveItClick;
	private const string CAR_COLLECTION_FORMAT = "{0}/{1}";

	public bool garageReady { get; private set; } = false;

	public AnimatedButton btnCustomization;
	public UnityEngine.UI.Button btnSubscription;
	public UnityEngine.UI.Button btnDailyReward;
	public VeilActivation _veilActivation;
	public CanvasGroup megaSkinTag;

	private RectTransform bundleRect;
	private Vector2 bundleOriginPos;
	private CanvasGroup bundleGroup;
	private RectTransform starterRect;
	private Vector2 starterOriginPos;
	private CanvasGroup starterGroup;
	private RectTransform subscriptionRect;
	private Vector2 subscriptionOriginPos;
	private CanvasGroup subscriptionGroup;
	private CarID callback_carID;


	public CarStatus currentSelectedCar
	{
		get => _currentSelectedCar;
		set
		{
			_currentSelectedCar = value;
		}
	}
	
	/// <summary>
	/// Set to true on show and back to false by DisableSizeFitter once the garage is ready.
	/// </summary>
	public bool dontShowPopups { private get; set; } = false;

	public override void ConfigureTopBars() { }

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback)
	{
		CameraController.instance.FireEvent(CameraController.CAMERA_MODE_CHECK_BOX, 0.8f);
		// The scroll is looked up and initialised only on the first configuration. Later shows
		// reuse it and keep the single _SelectCar subscription.
		if (scroll == null)
		{
			scroll = FindObjectOfType<UIGarageScroll>();
			scroll.OnCarSelected += _SelectCar;
			scroll.Init();
		}
		
		// Consumes the d-pad signal from MenuManager by zeroing it, the same way the game-mode
		// screen does.
		isNavigatingWithDPad = MenuManager.instance.EventSystemHasToUpdate > 0;
		MenuManager.instance.EventSystemHasToUpdate = 0;
		if (isNavigatingWithDPad)
		{
			EventSystem.current.sendNavigationEvents = true;
			if (GetButtonToSelectWithEventSystem() != null)
				EventSystem.current.SetSelectedGameObject(GetButtonToSelectWithEventSystem().gameObject);
		}

		callback(this, new NavTopBar[] { });
	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		scroll.changingCar = false;
		CameraController.instance.FireEvent(CameraController.CAMERA_GARAGE, 0.8f);

		// Both coroutines are started by name, and each one sets garageReady and raises
		// GarageIsReady when it finishes.
		StartCoroutine(nameof(WaitScrollIsReady));
		StartCoroutine(nameof(DisableSizeFitter));
		dontShowPopups = true;
		DeactivateBackVeil();

		switch (_backVeilPosition)
		{
			case VeilBack_CameraPosition.NONE:
				break;
			case VeilBack_CameraPosition.IN_GAME:
			{
				break;
			}
			// Only the level-selection position resets the scroll; NONE and IN_GAME leave it as it
			// was.
			case VeilBack_CameraPosition.IN_LEVEL_SELECTION:
			{
				UIGarageScroll uiScroll = FindObjectOfType<UIGarageScroll>();
				if (uiScroll != null) uiScroll.ResetScrollPosition();
				break;
			}
		}
		
		callback(this);
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		// The interstitial trigger runs before the show callback and before the garage popup
		// check.
		Managers.Instance.managerAds.TriggerGarageInterstitial();

		callback(this);
		ManagerPopups.Instance.ShowPopupIfNeeded(PopupsQuery.Placements.garage);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback) { callback(this); }

	private void GetExternalReferences()
	{
		garageDummies = FindObjectOfType<GarageDummiesReferences>();

		// Needs a child named DriveLocked under the interaction button, and that child starts
		// hidden.
		driveLocked = interactionBtn.gameObject.transform.Find("DriveLocked").gameObject;
		driveLocked.SetActive(false);
		garageDummies.carsPool = carsPool;
	}

	protected override void Start()
	{
		base.Start();
		
		this.GetExternalReferences();
		_backVeilPosition = VeilBack_CameraPosition.NONE;

		// Each tap on these three buttons also sends a PlayFab user event with a fixed label.
		btnCustomization.button.onClick.AddListener(delegate { PlayFabIntegration.SendUserEvent("customization_version_A1|click_to_customize"); });

		btnSubscription.onClick.AddListener(delegate { PlayFabIntegration.SendUserEvent("subscription_version_A1|click_to_subscription"); });

		btnDailyReward.onClick.AddListener(delegate { PlayFabIntegration.SendUserEvent("rewards_version_A1|click_to_manual_claim_screen"); });
		
		StartCoroutine(DisableSizeFitter());
	}

	private void OnEnable()
	{
		ManagerBundlesData.OnBundlePurchased += UpdateRequirementsFromBundle;
		ManagerDailyChallenge.instance.weeklyRewards.OnChosenCarDailyOfferCompleted += UpdateItemFromDaily;
		CarInfo_DAO.CarOwned += UpdateCarCollection;
	}

	private void OnDisable()
	{
		ManagerBundlesData.OnBundlePurchased -= UpdateRequirementsFromBundle;
		CarInfo_DAO.CarOwned -= UpdateCarCollection;

		// When the Garage scene is not loaded, the daily offer handler stays subscribed. This avoids
		// touching ManagerDailyChallenge during a scene unload.
		if (!UnityEngine.SceneManagement.SceneManager.GetSceneByName("Garage").isLoaded)
		{
			return;
		}

		ManagerDailyChallenge.instance.weeklyRewards.OnChosenCarDailyOfferCompleted -= UpdateItemFromDaily;
	}


	private void UpdateRequirementsFromBundle(BundleID bundleID)
	{
		// Starter-pack bundles and bundle_none leave everything as it is. Any other bundle
		// purchase refreshes the requirements and both buttons for the selected car.
		switch (bundleID)
		{
			case BundleID.bundle_none:
				break;

			case BundleID.STARTER_PACK:
				break;

			case BundleID.STARTER_PACK_OFFER:
				break;

			default:
				UpdateCarRequirements();
				break;
		}
	}

	private void UpdateItemFromDaily(int currency, CarID carID)
	{
		// Daily offers for any car other than the one on show are ignored.
		if (carID != currentSelectedCar.carID) return;

		PopUpManager.instance.CarUnlocked(GetCarStatusByCarID(carID));
	}

	private void UpdateCarCollection(CarID carId)
	{
		foreach (CarStatus scp in carsPool)
		{
			// Only the pool entry that matches both the owned car and the current selection is
			// marked unlocked and owned. Owning any other car still refreshes the buttons, list,
			// requirements and offers below.
			if (scp.carID != carId ||
				currentSelectedCar.carID != carId) continue;


			if (scp.locked == true)
			{
				scp.locked = false;
			}

			if (scp.owned == false)
			{
				scp.owned = true;
			}

			// Car pool update
			currentSelectedCar = scp;
			break;
		}

		interactionBtn.UpdateButtonState(this);
		playBtn.UpdateButtonState(this);
		scroll.UpdateCarInList();

		requirements.FillRequirements(currentSelectedCar.carID, false);
		UpdateCarPackOffer(BundleID.STARTER_PACK);
		UpdateCarPackOffer(BundleID.STARTER_PACK_OFFER);
	}


	#region GARAGE CONFIG

	private IEnumerator DisableSizeFitter()
	{
		// WaitForSeconds uses scaled time, so timeScale/60 scaled seconds comes to about 1/60 of a
		// real second at any nonzero timeScale. At a timeScale of 1 this is 0.0167 s, and at 2 it
		// is 0.0333 scaled seconds.
		yield return new WaitForSeconds(Time.timeScale / 60);

		// Drops the EventSystem selection and the d-pad flag, so focus given by ConfigureScreen
		// does not last past this point.
		EventSystem.current.SetSelectedGameObject(null);

		isNavigatingWithDPad = false;
		dontShowPopups = false;
		garageReady = true;
		GarageIsReady?.Invoke();

		// While the highlight blink is running, the Drive It button is added to its targets.
		if (ManagerHighlight.instance.blink.IsInBlink())
		{
			ManagerHighlight.instance.blink.AddTarget(playBtn.driveItButton.transform);
		}
	}

	private IEnumerator WaitScrollIsReady()
	{
		// Polls once per frame until the scroll reports that it is ready.
		while (!scroll.scrollIsReady)
		{
			yield return null;
		}

		garageReady = true;
		GarageIsReady?.Invoke();
	}

	#endregion

	#region CAR SELECTION

	public void ShowCarInGarage(CarID carID, bool forceShowCar)
	{
		// The selected flag is true only when the shown car is the current selection. Only then
		// are the coin, gem and layout groups sent to the camera highlight.
		interactionBtn.SetButton(this, carID == currentSelectedCar.carID, forceShowCar);
		requirements.FillRequirements(carID, carID == currentSelectedCar.carID);

		if (carID == currentSelectedCar.carID)
		{
			CameraController.instance.FireEvent(CameraController.CAMERA_INIT_HIGHLIGHT_RECTRANSFORMS, this.scroll.coinsGroup,
				this.scroll.gemsGroup, this.scroll.horizontalLayoutGroup);
		}
	}

	public void SelectCar(CarID carID)
	{
		Debug.LogError("Dont use this method, use _SelectCar instead");

		return;
	}

	public void _SelectCar(CarID carID)
	{
		// This is a linear search where the first entry with a matching carID wins. An unknown
		// carID changes nothing.
		foreach (CarStatus carPack in carsPool)
		{
			if (carPack.carID != carID) continue;

			ManagerGoogleAutoned.Instance.progressCar.carID = carPack.carID;

			currentSelectedCar = carPack;
			garageDummies.ShowCarInGarage(carPack);
			CarSelected?.Invoke(carPack);
			interactionBtn.SetButton(this, false);

			requirements.FillRequirements(carPack.carID, false);
			break;
		}
	}

	/// <summary>
	/// Removes itself from GarageIsReady. Removing a handler that is not subscribed leaves the
	/// delegate unchanged.
	/// </summary>
	private void CallBackGarageIsReady() { GarageIsReady -= CallBackGarageIsReady; }

	public void UpdateCarRequirements()
	{
		// Returns without doing anything before a car has been selected.
		if (currentSelectedCar == null) return;

		requirements.FillRequirements(currentSelectedCar.carID, false);
		interactionBtn.UpdateButtonState(this);
		playBtn.UpdateButtonState(this);
	}

	#endregion

	private void CameraCarPurchaseDone() { CameraController.instance.FireEvent(CameraController.CAMERA_CAR_PURCHASED, 1.5f); }

	#region BUTTONS EFFECTS

	public void ClaimCar() { StartCoroutine(interactionBtn.ClaimCarAnimation()); }

	/// <summary>
	/// Buys the car on show with the player's currency, plays the purchase cinematic and then turns the
	/// camera to the purchase view; short of currency, the pop-up offers the credits missing.
	/// </summary>
	public void BuyCar()
	{
		// PurchaseCar decides whether the buy succeeds. On failure the pop-up gets the shortfall,
		// so a price of 5000 against 3200 held gives 1800.
		if (ManagerCarInfo.Instance.PurchaseCar(currentSelectedCar.carID))
			CameraCarPurchase.ShowAnimation(CameraCarPurchaseDone);
		else
			UINavigationManager.Instance.ShowPopUp<NeedMoreCredits>().Setup(currentSelectedCar.carInfo.carPrice.GetCurrencyToUnlock() - ManagerDAO.Instance.PlayerInfo.totalCurrency);
	}

	public void DriveIt()
	{
		ManagerPerformanceHints.Instance.SuggestHighPerformance();

		ManagerGoogleUpdated.instance.LogScreen("GrumpyGarageDriveIt");

		if (ManagerHighlight.instance.blink.IsInBlink())
		{
			ManagerHighlight.instance.blink.StopBlink();
		}

		ManagerCarRotating.Instance.DisableDriveIt();

		// The counter is incremented before the event is sent, so the first tap reports num_click
		// 1.
		numDriveItClick++;

		CarID carID = currentSelectedCar.carID;

		PlayFabIntegration.SendUserEvent(Consts.EVENT_DRIVE_IT_FROM_GARAGE, new { num_click = numDriveItClick, carid = (int)carID });

		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
		GoToGameModes();
	}

	public void GoToGameModes()
	{
		// The currency cache is invalidated first. If daily rewards are still in progress,
		// navigation waits for OnFindNoInProgress instead of running now.
		SessionController.instance.Session.InvalidateCurrencyCache();
		CallBackGarageIsReady();
		if (ManagerDailyChallenge.instance.dailyRewards.isInProgress)
		{
			ManagerDailyChallenge.instance.dailyRewards.OnFindNoInProgress += GoToGameModesCallback;
			return;
		}

		this.GoToGameModesCallback();
	}

	public void GoToGameModesCallback()
	{
		Managers.Instance.managerAds.TriggerGarageInterstitial();
		FindObjectOfType<MenuVisibility>().gameObject.SetActive(false);
		
		// The car passed on is the selected one, kept as the player's car.
		CarID currentCarIDToPass = ManagerDAO.Instance.PlayerInfo.selectedCar = currentSelectedCar.carID;
		// The car is also written to PlayerPrefs under CarNumber as the integer value of its enum.
		PlayerPrefs.SetInt("CarNumber", (int)currentCarIDToPass);

		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.GameMode);
	}

	public void CustomizeCar()
	{
		Managers.Instance.managerAds.TriggerGarageInterstitial();

		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
		// The car on show is stored in PlayerInfo before navigating, as GoToGameModesCallback also
		// does.
		ManagerDAO.Instance.PlayerInfo.selectedCar = currentSelectedCar.carID;
		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.Customization);
	}

	public void GoToBundle()
	{
		ManagerGoogleUpdated.instance.LogScreen("GrumpyGarageMainCarOffer");

		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;

		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.Bundle);
	}

	public void GoToStarterPack() //Click on StarterPack Offer
	{
		ManagerGoogleUpdated.instance.LogScreen("GrumpyGarageStarterPackMainMenu");

		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;

		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.StarterPack);
	}

	public void GoToDailyReward()
	{
		PlayFabIntegration.SendUserEvent("compact_claim_v1_1|pressed_claim");
		
		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
		
		// The analytics event and selection flags are set even when garage access to daily rewards
		// is off and navigation is skipped.
		if(ManagerDailyChallenge.instance.accessFromGarageDailyRewards == false)
		{
			return;
		}
		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.PopUpRewardWeeklyCalendar);
	}

	public void BackToGame()
	{
		ManagerGoogleUpdated.instance.LogScreen("GrumpyGarageMenu");

		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
		
		Managers.Instance.managerAds.TriggerGarageInterstitial();
		Navigation.instance.navigate.BackToHorizontalPage();
	}

	#endregion

	#region CAMERAS_BEHAVIOUR

	private void ActivateBackVeil()
	{
		// Restarts the delayed veil disabler by stopping the stored coroutine and storing a new
		// one in cDelayedInactiveVeil.
		if (_veilActivation.isActiveAndEnabled)
		{
			_veilActivation.EnableVeil();
			
			StopCoroutine(_veilActivation.cDelayedInactiveVeil);
			_veilActivation.cDelayedInactiveVeil = StartCoroutine(_veilActivation.DisablerAfterCameraTransition());
		}
	}

	private void DeactivateBackVeil()
	{
		// Acts only while the Home scene is loaded and the veil is active. The coroutine runs on
		// the garage and is not stored in cDelayedInactiveVeil.
		if (UnityEngine.SceneManagement.SceneManager.GetSceneByName("Home").isLoaded)
		{
			if (_veilActivation.isActiveAndEnabled)
			{
				this.StartCoroutine(_veilActivation.DisablerAfterCameraTransition());
			}
		}
	}

	#endregion

	#region CAR PACK OFFER

	void UpdateCarPackOffer(BundleID bundleId)
	{
		// Nothing changes unless HelperUtils allows the car-pack offer for the selected car.
		if (HelperUtils.ShowGarageCarPackOffer(currentSelectedCar.carID) != true)
		{
			return;
		}

		starterPackBtn.SetActive(true);

		// STARTER_PACK caches the rect, anchored position and canvas group of the starter and
		// subscription buttons. STARTER_PACK_OFFER caches those of the starter and bundle buttons
		// instead.
		if (bundleId == BundleID.STARTER_PACK)
		{
			starterRect = starterPackBtn.GetComponent<RectTransform>();
			starterOriginPos = starterRect.anchoredPosition;
			starterGroup = starterPackBtn.GetComponent<CanvasGroup>();

			subscriptionRect = btnSubscription.gameObject.GetComponent<RectTransform>();
			subscriptionOriginPos = subscriptionRect.anchoredPosition;
			subscriptionGroup = btnSubscription.gameObject.GetComponent<CanvasGroup>();
		}

		if (bundleId == BundleID.STARTER_PACK_OFFER)
		{
			starterRect = starterPackBtn.GetComponent<RectTransform>();
			starterOriginPos = starterRect.anchoredPosition;
			starterGroup = starterPackBtn.GetComponent<CanvasGroup>();

			bundleRect = bundleBtn.GetComponent<RectTransform>();
			bundleOriginPos = bundleRect.anchoredPosition;
			bundleGroup = bundleBtn.GetComponent<CanvasGroup>();
		}
	}

	#endregion

	#region USABILITY

	/// <summary>
	/// Returns null when no pool entry has the carID, since Array.Find returns the default value of
	/// a class.
	/// </summary>
	public CarStatus GetCarStatusByCarID(CarID carID) { return Array.Find(carsPool, x => x.carID == carID); }

	#endregion
	
	/// <summary>
	/// Start sets NONE, and ConfigurePreShow acts only on IN_LEVEL_SELECTION.
	/// </summary>
	private enum VeilBack_CameraPosition
	{
		NONE,
		IN_GAME,
		IN_LEVEL_SELECTION,
	}
}
