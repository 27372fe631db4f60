using System;
using System.Collections.Generic;
using System.Linq;
using CompressorIndicator;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause screen shown during a challenge: resume, leave, reset the run, claim distance rewards and
/// view the next car to unlock.
/// </summary>
public class UIPauseChallenge : NavScreen
{
	public UIGarageRequirements uiGarageRequirements;

	public RawImage spCarToUnlock;

	public TextMeshProUGUI blueprintsInfo;

	public TextMeshProUGUI challengesInfo;

	public TextMeshProUGUI carCollectionInfo;

	public TextMeshProUGUI distanceInfo;

	public TextMeshProUGUI distanceRewardCurrent;

	public TextMeshProUGUI distanceRewardTotal;

	public TextMeshProUGUI distanceRewardCredits;

	public GameObject distanceRewardClaimButton;

	public GameObject distanceRewardGO;

	public GameObject btRestartChallenge;

	public GameObject leaveChallengeButton;

	public GameObject rightPanel;

	public UIPauseButtonsAdjustement buttonsAdjustement;

	/// <summary>
	/// Compared against the pause real-time seconds to reject taps; it is only read in this file,
	/// never written here.
	/// </summary>
	private float secondsSincePause;

	private CarInfo carToUnlock;

	public override void ConfigureTopBars()
	{
		topBars = new NavTopBar[]
		{
			NavTopBar.Coins,
			NavTopBar.Rarecoins,
			NavTopBar.Energy
		};
	}

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback)
	{
		// Top bars are set inside the base callback so they apply after the base screen setup,
		// before the caller's callback runs.
		base.ConfigureScreen(delegate(NavScreen screen, NavTopBar[] topBars)
		{
			UIPauseChallenge uipauseChallenge = screen as UIPauseChallenge;
			uipauseChallenge.ConfigureTopBars();
			callback(screen, topBars);
		});
	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		// The caller's callback waits until the player reload finishes, so the screen shows with
		// fresh player data.
		InputErrorManager.ReloadPlayer(delegate
		{
			callback(this);
		});
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		// Both alert managers take the pause context before any pending alert is shown, so the
		// pending alerts are filtered for this screen.
		AlertBrowserManager.instance.SetContext(Context.ChallengePause);
		AlertManager.instance.SetContext(Context.ChallengePause);
		// The photo rating pop-up is checked before pending alerts are shown.
		this.CheckEndPhotoRatingPopUp();
		AlertBrowserManager.instance.ShowIfPending();
		AlertManager.instance.ShowIfPending();
		callback(this);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback)
	{
		callback(this);
	}

	public void GoToGame()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		UINavigationManager.instance.HideCurrentScreenShowScreen(ScreenID.StartChallenge, false, null, null);
	}

	public void GoToStore()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		StoreCategory storeCategory = StoreCategory.Cars;
		UINavigationManager.instance.ShowModalWindow(ScreenID.Store, new ScreenParams(new object[]
		{
			storeCategory
		}), delegate
		{
			// The store list view is reloaded after the modal opens so it lists cars for the Cars
			// category just passed in.
			GOTweenListViewReloader component = ((NavScreen)UINavigationManager.instance.FindScreen(ScreenID.Store)).GetComponent<GOTweenListViewReloader>();
			if (component != null)
			{
				component.ReloadListView();
			}
		}, false, false, false);
		GoCategory storeType = GoCategory.Cars;
		UIGarageAbstract.SendGOChallengeEvent(null, storeType, 1);
		UIAnalyticsController.instance.Ctrl_ModalWindow(ScreenID.Store);
	}

	public void GoToPhotoMode()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		this.SendBackToMenuMetric();
		// Pause is pushed with StartChallenge as its back target, then photo mode with Pause as
		// its back target, so going back returns through the pause screen.
		UINavigationManager.instance.GoToScreen(ScreenID.PauseChallenge, false, null, null, ScreenID.StartChallenge);
		UINavigationManager.instance.GoToScreen(ScreenID.PhotoMode, false, null, null, ScreenID.PauseChallenge);
	}

	public void GoToMainmenu()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		this.SendBackToMenuMetric();
		// The navigator is reset first so the main menu chain starts from an empty history.
		UINavigationManager.instance.ResetNavigator();
		// Screens open in a nested chain: Intermediate, then Mainmenu, then DistanceReward, each
		// only after the previous one has shown.
		UINavigationManager.instance.GoToScreen(ScreenID.Intermediate, false, delegate
		{
			UINavigationManager.instance.GoToScreen(ScreenID.Mainmenu, false, delegate
			{
				UINavigationManager.instance.GoToScreen(ScreenID.DistanceReward, false, null, null, ScreenID.None);
			}, null, ScreenID.None);
		}, null, ScreenID.None);
	}

	public void GoToActionPhase()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		// The challenge is always reported as a victory on this path.
		this.SendEndsChallengeMetric(ChallangeResult_Original.Victory);
		// The carousel is set up from the current level before the reset below clears the run
		// state.
		Carousel.SetupForLevel(ChallengeWorlds.GetCurrentWorld(SingletonMonoBehaviour<Game>.instance.CurrentLevelIndex));
		GameModesManager.DisableGameMode(GameModesManager.ActionPhaseGameModeKey);
		GameModesManager.DisableGameMode(GameModesManager.LevelSelectionGameModeKey);
		LevelSelectionPopUp.shouldOpenWorldMap = false;
		// The run is reset before the Intermediate screen hides the game, so the action phase menu
		// opens on a clean level.
		this.ResetChallenge();
		UINavigationManager.instance.HideCurrentScreenShowScreen(ScreenID.Intermediate, false, delegate
		{
			UINavigationManager.instance.ResetNavigator();
			UINavigationManager.instance.GoToScreen(ScreenID.ActionPhaseMenu, false, null, null, ScreenID.Mainmenu);
		}, null);
		UIAnalyticsController.instance.Ctrl_ReturnHomeFromChallenge();
		// -1 marks that no challenge is current for analytics.
		UIAnalyticsController.instance.CurrentChallengeID = -1;
	}

	/// <summary>
	/// Puts the level, pools, car and run flags back to the start of a run. The order matters:
	/// pools are cleared before the city is rebuilt, and the car's path and spawn point are set
	/// only after the city exists.
	/// </summary>
	public void ResetChallenge()
	{
		UIChoosePetChallengePanel.ResetCurrentChallengePet();
		SingletonMonoBehaviour<Game>.instance.ResetRateCounters();
		RandomLevelGenerator cachedInstance = SpawnablePoolingKeeper.GetCachedInstance<RandomLevelGenerator>(true);
		if (cachedInstance != null)
		{
			cachedInstance.CleanRoads();
		}
		SpawnablePoolingKeeper.ClearAllCachedInstances();
		AbstractSpawnablePooling.ClearAllPools();
		AbstractSpawnable.ClearCache();
		ShopManager.instance.RestoreSpoilerUpgradesToUnlockedState();
		// The frozen-state load runs as a coroutine, so it may still be running when the rest of
		// this method finishes.
		base.StartCoroutine(ShopManager.LoadCarFrozenState());
		ShopManager.instance.InvalidateUpgrades();
		City cachedInstance2 = SpawnablePoolingKeeper.GetCachedInstance<City>(true, false);
		// Roads are rebuilt in place only when a generator exists and the city already has active
		// blocks; otherwise a new district is generated.
		bool flag = cachedInstance2 && cachedInstance2.ActiveBlocks.Count > 0;
		if (cachedInstance != null && flag)
		{
			foreach (KeyValuePair<IntVector2, District> keyValuePair in cachedInstance.connectedDistricts)
			{
				// Default and finish districts go back into the available queue before
				// connectedDistricts is cleared, so they can be placed again.
				if (keyValuePair.Value.name.Contains(cachedInstance.defaultDistrict.name) || keyValuePair.Value.name.Contains(cachedInstance.FinishDistrict.name))
				{
					cachedInstance.availableProperties.Enqueue(keyValuePair.Value);
				}
			}
			// The world rect is read from the initial block before connectedDistricts is cleared.
			Rect worldRect = cachedInstance.GetInitialBlock(false).transform.GetChild(1).gameObject.transform.GetWorldRect();
			cachedInstance.connectedDistricts.Clear();
			RandomLevelGenerator.LocationInfo locationInfo = default(RandomLevelGenerator.LocationInfo);
			locationInfo.district = cachedInstance.defaultDistrict;
			// The default district restarts at the origin as a 2 by 2 block; the stretch, or the
			// scale (2, 1, 2) used without a StretchTransform, matches that size.
			locationInfo.row = 2;
			locationInfo.column = 2;
			locationInfo.startPos = new IntVector2(0, 0);
			RandomLevelGenerator.LocationInfo value = locationInfo;
			cachedInstance.connectedDistricts.Add(value.startPos, value.district);
			StretchTransform componentInChildren = cachedInstance.defaultDistrict.GetComponentInChildren<StretchTransform>();
			if (componentInChildren != null)
			{
				componentInChildren.SetStretch(2, 2, false, 2);
			}
			else
			{
				cachedInstance.defaultDistrict.transform.localScale = new Vector3(2f, 1f, 2f);
			}
			cachedInstance.defaultDistrict.Initialize(cachedInstance, worldRect, 2, 2);
			AbstractBlock<Rect, Vector3>.AddInstance(cachedInstance.defaultDistrict);
			City cachedInstance3 = SpawnablePoolingKeeper.GetCachedInstance<City>(true, false);
			if (cachedInstance3 != null)
			{
				cachedInstance3.LoadInitialBlocks(cachedInstance.defaultDistrict);
			}
			foreach (ProperData properData in AbstractBlock<Rect, Vector3>.Instances.Values)
			{
				properData.RemoveEmptySpaces();
			}
		}
		else
		{
			RandomLevelGenerator cachedInstance4 = SpawnablePoolingKeeper.GetCachedInstance<RandomLevelGenerator>(true);
			if (cachedInstance4 != null)
			{
				cachedInstance4.GenerateDistrict();
			}
		}
		Pedestrian.ClearInstances();
		// Leftover pool holder objects are destroyed so the next run starts without stale spawned
		// objects.
		foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("PrefabPool"))
		{
			UnityUtils.DestroyObject(gameObject);
		}
		CarController activeCarInstance = SingletonMonoBehaviour<Game>.instance.ActiveCarInstance;
		if (activeCarInstance)
		{
			ImpactControl component = activeCarInstance.GetComponent<ImpactControl>();
			if (component != null)
			{
				// ImpactControl is reset before the player path is rebuilt and enabled again only
				// afterwards, so it stays off while the path is replaced.
				component.Reset();
			}
			SingletonMonoBehaviour<Game>.instance._playerPath = new List<Path>();
			List<Vector3> collection = new List<Vector3>();
			List<Path> item = new List<Path>();
			((ActionPhasePathGenerator)RandomLevelGenerator.finishDistrictSelector.randomDistrictGenerator).Init(ref collection, ref item, out SingletonMonoBehaviour<Game>.instance._playerPath);
			if (component != null)
			{
				component.enabled = true;
			}
		}
		City city = City.Instance;
		// City.Instance can be null here, so the cached pooled City is tried as a fallback.
		if (city == null)
		{
			city = SpawnablePoolingKeeper.GetCachedInstance<City>(true, false);
		}
		if (city != null && activeCarInstance != null)
		{
			activeCarInstance.SetSpawnPoint(city.PlayerStartPoint, city.PlayerStartDirection);
		}
		StarParticle.ClearStarParticleInstances();
		StarParticle.InitInstances();
		PersistentArrowControl persistentInstance = SingletonMonoBehaviour<PersistentArrowControl>.PersistentInstance;
		if (persistentInstance != null)
		{
			persistentInstance.Reset();
		}
		Pool instance = Pool.Instance;
		if (instance != null)
		{
			instance.ResetPoolingList();
		}
		SingletonMonoBehaviour<Game>.instance.IsMiddleOfActionPhase = false;
		// The farthest value goes back to the challenge's procedural farthest value, not to zero.
		SingletonMonoBehaviour<Game>.instance.FarthestValueATM = SingletonMonoBehaviour<Challenge>.instance.proceduralFarthestValue;
		SingletonMonoBehaviour<Game>.instance.IsChallengeCurrentLevelFinished = false;
		SingletonMonoBehaviour<Game>.instance.IsLevelFinished = false;
	}

	/// <summary>
	/// True when the pause seconds are unchanged and no pause animation is showing, or while a
	/// scene is loading. Every button handler returns early on true.
	/// </summary>
	private bool IsUserTryingMultipleClick()
	{
		return (this.secondsSincePause == NavigationUtils.CalculateChallengePauseRealSeconds() && !NavigationUtils.IsActionMenuShowingInPauseWithAnimation() && !NavigationUtils.IsUpgradesTutorialShowingInPauseWithAnimation()) || (SceneLoadingManager.instance != null && SceneLoadingManager.instance.IsLoading());
	}

	private void UpdateInfo()
	{
		int num = 0;
		ShopManager shopInstance = SingletonMonoBehaviour<Game>.instance.ShopInstance;
		// Picks the first catalog car that is not unlocked by default and whose requirements pass;
		// carToUnlock keeps its old value when none matches.
		foreach (KeyValuePair<CarID, CarInfo> keyValuePair in shopInstance.carCatalog.GetCars())
		{
			if (!keyValuePair.Value.DefaultUnlocked && keyValuePair.Value.CarRequirementsPassed)
			{
				this.carToUnlock = keyValuePair.Value;
				num = 1;
				break;
			}
		}
		this.spCarToUnlock.gameObject.SetActive(num > 0);
		this.blueprintsInfo.text = SingletonMonoBehaviour<Game>.instance.TotalBlueprints.ToString();
		List<string> disabledTags = new List<string>
		{
			UICarCollectionVideos.CAR_COLLECTION_VIDEO_BLUEPRINTS_TAG,
			UICarCollectionVideos.CAR_COLLECTION_VIDEO_OBTAIN_ALL_CARS_TAG,
			UICarCollectionVideos.CAR_COLLECTION_VIDEO_OBTAIN_OFFROAD_TAG
		};
		var cars = SingletonMonoBehaviour<Game>.instance.ShopInstance.carCatalog.GetCars();
		IIterator<KeyValuePair<MapID, MapInfo>> iterator = SingletonMonoBehaviour<Game>.instance.ShopInstance.mapCatalog.GetMaps().GetIterator();
		CarInfo firstLockedCar = UIGarageRequirements.GetFirstLockedCar(cars, disabledTags, SingletonMonoBehaviour<ShopManager>.instance);
		CarInfo firstLockedOffroadCar = UIGarageRequirements.GetFirstLockedOffroadCar(cars, disabledTags);
		MapInfo firstLockedMap = UIGarageRequirements.GetFirstLockedMap(iterator, disabledTags);
		int firstLockedMapBlueprintRequired = UIGarageRequirements.GetFirstLockedMapBlueprintRequired(firstLockedMap);
		int totalBlueprints = SingletonMonoBehaviour<Game>.instance.TotalBlueprints;
		// The blueprint goal shows as "have/need" for the first locked car, then the offroad car,
		// then the map. Example: 12 held and 30 needed shows "12/30". With no pending goal,
		// distanceInfo shows the next step instead.
		if (firstLockedCar != null && firstLockedCar.Blueprints > totalBlueprints)
		{
			this.blueprintsInfo.text += "/" + firstLockedCar.Blueprints.ToString();
		}
		else if (firstLockedOffroadCar != null && firstLockedOffroadCar.Blueprints > totalBlueprints)
		{
			this.blueprintsInfo.text += "/" + firstLockedOffroadCar.Blueprints.ToString();
		}
		else if (firstLockedMap != null && firstLockedMapBlueprintRequired > totalBlueprints)
		{
			this.blueprintsInfo.text += "/" + firstLockedMapBlueprintRequired.ToString();
		}
		else
		{
			UIGarageRequirements.SetTextGoToNextStep(SingletonMonoBehaviour<Game>.instance.ShopInstance.carCatalog.GetCars(), disabledTags, delegate(uint current, uint total)
			{
				this.distanceInfo.text = current.ToString() + "/" + total.ToString();
			});
		}
		this.challengesInfo.text = UpgradableStatsPanel.TimeToString((ulong)SingletonMonoBehaviour<Game>.instance.FarthestValueATM);
		this.carCollectionInfo.text = ReplaceTags.ReplaceTokens(Localization.Instance.Get("UI_PAUSECHALLENGE_CARREQ_CAR_COLLECTION"), new Dictionary<string, ReplaceTokenData>
		{
			{
				"value1",
				new ReplaceTokenData((from car in this.uiGarageRequirements.GetCars()
				where car.Value.DefaultUnlocked
				select car).ToArray<KeyValuePair<CarID, CarInfo>>().Length.ToString(), -1)
			},
			{
				"value2",
				new ReplaceTokenData(SingletonMonoBehaviour<Game>.instance.ShopInstance.carCatalog.GetCars().Count.ToString(), -1)
			}
		});
	}

	private void UpdateDistanceRewardStatus()
	{
		// 5 means hidden, 0 means the reward is claimable, 1 means the after-challenge button;
		// only status entry 0 is checked.
		int num = 5;
		int num2 = SingletonMonoBehaviour<Game>.instance.ShopInstance.FarthestReachedDistanceRewardStepIndex;
		DistanceRewardStatus[] distanceRewardSystemStatus = DistanceRewardManager.GetDistanceRewardSystemStatus();
		if (distanceRewardSystemStatus.Length > 0 && NavigationUtils.ShouldShowDistanceRewardClaimableButton(distanceRewardSystemStatus[0]))
		{
			num = 0;
		}
		else if (distanceRewardSystemStatus.Length > 0 && NavigationUtils.ShouldShowDistanceRewardAfterChallengeEndButton(distanceRewardSystemStatus[0]) && !NavUtilities.CheckIfPop(ScreenID.DistanceReward))
		{
			num = 1;
		}
		this.distanceRewardGO.SetActive(num != 5);
		// Data index for the farthest reached step; the +1 targets the next reward. Example: step
		// index 7 with system step 5 gives index 3.
		int num3 = num2 - DistanceRewardManager.DistanceRewardSystemStep + 1;
		// An out-of-range index hides the claim button, so there is no next reward to show.
		if (num3 < 0 || num3 >= DistanceRewardManager.DistanceRewardData.Count)
		{
			this.distanceRewardClaimButton.SetActive(false);
			return;
		}
		switch (num)
		{
		case 1:
			this.distanceRewardCurrent.text = ((ulong)this.distanceRewardCurrent.text.ToIntInvariant()).ToStringMetricSystem();
			break;
		default:
			this.distanceInfo.text = UIGarageAbstract.GetGoLeftMetricString((uint)this.distanceRewardCurrent.text.ToIntInvariant());
			break;
		}
		this.distanceRewardTotal.text = DistanceRewardManager.DistanceRewardData[num3].distanceObjective.ToStringMetricSystem();
		this.distanceRewardCredits.text = string.Format(Localization.Instance.Get("UI_SHOVELREWARD_CREDITS_PURCHASE"), DistanceRewardManager.DistanceRewardData[num3].rewardValue);
		this.distanceRewardClaimButton.SetActive(true);
		this.distanceRewardClaimButton.transform.localScale = Vector3.zero;
		// The button pops from scale zero to full over 0.4 s after a 0.5 s delay.
		LeanTween.scale(this.distanceRewardClaimButton, Vector3.one, 0.4f).delay = 0.5f;
	}

	private void UpdateRequirements()
	{
		List<string> disabledTags = new List<string>
		{
			UICarCollectionVideos.CAR_COLLECTION_VIDEO_BLUEPRINTS_TAG,
			UICarCollectionVideos.CAR_COLLECTION_VIDEO_OBTAIN_ALL_CARS_TAG,
			UICarCollectionVideos.CAR_COLLECTION_VIDEO_OBTAIN_OFFROAD_TAG
		};
		// The requirements panel is shown only when the catalog holds more than one car.
		this.uiGarageRequirements.gameObject.SetActive(SingletonMonoBehaviour<Game>.instance.ShopInstance.carCatalog.GetCars().Count > 1);
		this.uiGarageRequirements.Init(true, disabledTags);
	}

	/// <summary>
	/// Grants the next distance reward's credits once and hides the button so it cannot be tapped
	/// twice.
	/// </summary>
	public void ClaimDistanceReward()
	{
		// No claim while a browser alert is visible.
		if (AlertBrowserManager.instance.AnyVisible())
		{
			return;
		}
		// Same index as in UpdateDistanceRewardStatus; out of range means there is nothing to
		// grant.
		int num = SingletonMonoBehaviour<Game>.instance.ShopInstance.FarthestReachedDistanceRewardStepIndex - DistanceRewardManager.DistanceRewardSystemStep + 1;
		if (num < 0 || num >= DistanceRewardManager.DistanceRewardData.Count)
		{
			return;
		}
		this.distanceRewardClaimButton.transform.parent.GetComponentInChildren<ChallengeShovel>().PointAtTheTargetDistanceForSeconds(0f);
		Currency.Credits.Add(DistanceRewardManager.DistanceRewardData[num].rewardValue, "UI_DISTANCE_REWARD");
		this.distanceRewardClaimButton.SetActive(false);
		// Converts the data index back to the absolute step for the analytics name.
		string analyticsFormatValueName = DistanceRewardManager.GetAnalyticsFormatValueName(num + DistanceRewardManager.DistanceRewardSystemStep - 1);
		// Analytics is sent only when the world is not 1.
		if (Settings.Instance.WorldID != 1)
		{
			UIAnalyticsController instance = UIAnalyticsControllerAbstract<UIAnalyticsController>.instance;
			GOEventType goEventType = GOEventType.CreditsDistanceReward;
			GoCategory category = GoCategory.Cars;
			string itemName = "Credits " + DistanceRewardManager.DistanceRewardData[num].rewardValue;
			bool isHardCurrency = false;
			int rewardValue = DistanceRewardManager.DistanceRewardData[num].rewardValue;
			UIManufacturerLinkController component = this.rightPanel.GetComponent<UIManufacturerLinkController>();
			instance.GOEvent(goEventType, category, itemName, isHardCurrency, rewardValue, (component != null) ? component.CurrentChallengeID : -1, analyticsFormatValueName, null);
		}
	}

	public void ShowWarning()
	{
		if (this.IsUserTryingMultipleClick() || this.buttonsAdjustement.IsGroupExpanded())
		{
			return;
		}
		// The flag is stored before the popup opens; confirming calls GoToMainmenu.
		PlayerPrefs.SetInt("BackToHomeWarning", 1);
		ScreenParams data = new ScreenParams(new object[]
		{
			new Action(delegate()
			{
				this.GoToMainmenu();
			})
		});
		UINavigationManager.instance.ShowModalWindow(ScreenID.ReturnHomeWarningPopup, data, null, false, false, true);
		ScreenID currentState = UINavigationManager.instance.CurrentState;
		if (currentState != ScreenID.None)
		{
			UIAnalyticsControllerAbstract<UIAnalyticsController>.instance.Ctrl_ModalWindowTap(currentState, "back to home", null);
		}
	}

	public void ViewCarInGarage()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		((NavScreen)UINavigationManager.instance.FindScreen(ScreenID.StartChallenge)).GetComponentInChildren<SetLookAtCameraTarget>().UpdateCameraTargetToCarVisual();
		UINavigationManager.instance.GoToScreen(ScreenID.PauseChallenge, false, null, null, ScreenID.StartChallenge);
		UINavigationManager.instance.GoToScreen(ScreenID.ViewCar, false, null, null, ScreenID.PauseChallenge);
		UIViewCar component = UINavigationManager.instance.FindScreen(ScreenID.ViewCar).GetComponent<UIViewCar>();
		// The view opens on MANTIS, then moves to the car to unlock, falling back to ZALDENEX when
		// there is none.
		component.Init(CarID.MANTIS, true);
		if (this.carToUnlock != null)
		{
			component.InitToUnlock(this.carToUnlock.CarID);
		}
		else
		{
			component.InitToUnlock(CarID.ZALDENEX);
		}
		InfoBar[] componentsInChildren = GameObject.FindGameObjectWithTag("HUD").GetComponentsInChildren<InfoBar>(true);
		foreach (InfoBar infoBar in componentsInChildren)
		{
			infoBar.gameObject.SetActive(false);
		}
		PersistentArrowControl persistentInstance = SingletonMonoBehaviour<PersistentArrowControl>.PersistentInstance;
		if (persistentInstance != null)
		{
			persistentInstance.ShowArrow = false;
		}
	}

	public float GetSecondsSincePause()
	{
		return this.secondsSincePause;
	}

	private void SendEndsChallengeMetric(ChallangeResult_Original challangeResult)
	{
		string text = "ChallengesCompleted_";
		// Cars other than the four named ones log an error and are reported under "Raptor".
		if (UICarCustomizationMenu.CarIDRUNTIME == CarID.MANTIS)
		{
			text += "Mantis";
		}
		else if (UICarCustomizationMenu.CarIDRUNTIME == CarID.MUSTANG)
		{
			text += "Mustang";
		}
		else if (UICarCustomizationMenu.CarIDRUNTIME == CarID.BUGGY)
		{
			text += "Buggy";
		}
		else
		{
			if (UICarCustomizationMenu.CarIDRUNTIME != CarID.RAPTOR)
			{
				iLogger logger = iLoggerManager.AnalyticsLogger;
				logger.LogError("UIMetricsGeneration_01", "Car InvalidCar has no analytics registred", new Func<string>(Utils.GetStackTrace));
			}
			text += "Raptor";
		}
		int worldID = SingletonMonoBehaviour<Game>.instance.worldID;
		if (challangeResult == ChallangeResult_Original.Victory)
		{
			text = text + "_Victory_world_" + worldID.ToString();
		}
		else if (challangeResult == ChallangeResult_Original.Defeat)
		{
			// Unlike the victory suffix, this one has no leading underscore.
			text = text + "Defeat_world_" + worldID.ToString();
		}
		else
		{
			iLogger logger2 = iLoggerManager.AnalyticsLogger;
			logger2.LogError("UIPauseChallenge", "ChallangeResult " + challangeResult.ToString() + " not recognized", new Func<string>(Utils.GetStackTrace));
		}
		if (!string.IsNullOrEmpty(text))
		{
			AnalyticsManager.CustomEvent(text, new Dictionary<string, object>(), false);
		}
		// The runtime car is cleared after the event so it is not reported a second time.
		UICarCustomizationMenu.CarIDRUNTIME = CarID.NONE;
	}

	private void SendBackToMenuMetric()
	{
		int worldID = SingletonMonoBehaviour<Game>.instance.worldID;
		// Sent only when the world is not 1.
		if (worldID != 1)
		{
			ChallengeAnalyticsController instance = ChallengeAnalyticsControllerAbstract<ChallengeAnalyticsController>.instance;
			string name = this.GetType().Name;
			string[] array = new string[]
			{
				"back to menu; world " + worldID.ToString()
			};
			instance.Ctrl_PauseContinue(name, array, worldID, 0f, 0, 0f);
		}
	}
}
