using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;
using LitJson;
using Audio;

public class UIMainMenu : NavScreen {
	/// <summary>
	/// Level 1 gets Settings and maybe the dialogue button. Higher levels get Settings, series tour
	/// buttons gated on stage thresholds and seen flags, and a Dialogue button at level 1.
	/// </summary>
	public override void ConfigureTopBars() {
		List<NavTopBarDataSimple> topBars = new List<NavTopBarDataSimple>();
		// Needs the menu to have opened more than once, which is stricter than the tutorial check
		// in UIMainLogic.Start.
		bool showDialogue = PlayerPrefsX.GetBool("UIMainMenu_FirstTime", true) && this.economyScroll.myProfile.CurrentLevel == 1 && UIMainMenu.numMainMenuOpened > 1 && Game.SeriesManager != null && !FTUE.Active;
		if (this.economyScroll.myProfile.CurrentLevel == 1 && !Game.WaitingProceduralTutorialUntilPopUpsClose) {
			if (showDialogue) {
				topBars.Add(NavTopBarDataSimple.Dialogue(UIMainDialogue.DisplayScreenAndHighlightButton));
			}
			topBars.Add(NavTopBarDataSimple.Settings());
		} else {
			topBars.Add(NavTopBarDataSimple.Settings());
			if (Game.SeriesManager != null && ManagerSeries.Instance.UserCanPlay() && PlayerPrefsX.GetBool("TourPeopleSeenStages", true) && this.economyScroll.myProfile.CurrentLevel >= Game.SeriesManager.stagesToOpenTour) {
				topBars.Add(NavTopBarDataSimple.SeriesTourPeopleButton());
			}
			// Only true when the tour opens at stage 1 and its first-time key is empty.
			if (Game.SeriesManager != null && ManagerSeries.Instance.UserCanPlay() && this.economyScroll.myProfile.CurrentLevel == 1 && PlayerPrefsX.GetString("TourPeopleSeenFirstTime", "") == "" && this.economyScroll.myProfile.CurrentLevel == Game.SeriesManager.stagesToOpenTour) {
				topBars.Add(NavTopBarDataSimple.SeriesTourPeopleButton());
			}
			if (Game.SeriesManager != null && ManagerSeries.Instance.UserCanPlay() && this.economyScroll.myProfile.CurrentLevel >= Game.SeriesManager.stagesToOpenTrophyRoad && PlayerPrefsX.GetBool("TourTrophyRoadSeenStages", true)) {
				topBars.Add(NavTopBarDataSimple.SeriesTourTrophiesButton());
			}
			if (Game.SeriesManager != null && ManagerSeries.Instance.UserCanPlay() && this.economyScroll.myProfile.CurrentLevel == 1 && PlayerPrefsX.GetString("TourTrophyRoadSeenFirstTime", "") == "" && this.economyScroll.myProfile.CurrentLevel == Game.SeriesManager.stagesToOpenTrophyRoad) {
				topBars.Add(NavTopBarDataSimple.SeriesTourTrophiesButton());
			}
			if (this.economyScroll.myProfile.CurrentLevel == 1) {
				topBars.Add(NavTopBarDataSimple.Dialogue());
			}
		}
		this.topBar.Setup(topBars);
		this.topBar.Focus(-1);
	}

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback) {
		// Runs only while firstConfigOnAwake is set. Each Game call has its own try so one failing
		// doesn't skip the other or UpdateCurrentPhase.
		if (this.firstConfigOnAwake) {
			this.ConfigureTopBars();
			// Captured before the call so the callback sees the value even after
			// lastMainScreenOpen is cleared.
			bool partialLoad = this.lastMainScreenOpen == "UIMainGarage";
			try {
				Game.GoToCurrentState(new Game.ExternalCondition(ManagerMissions.NeedUpdate()), delegate {
					if (partialLoad) {
						NavigationObject<Navigation>.Instance.ShowPartiallyLoadedInScreen<UIMainMenu>(base.transform);
						this.lastMainScreenOpen = "";
					}
				});
			} catch (Exception message) {
				ManagerBilogger.LogError(message);
			}
			try {
				Game.GoToCureballs(new Game.ExternalCondition(ManagerMissions.NeedUpdate()), null);
			} catch (Exception message2) {
				ManagerBilogger.LogError(message2);
			}
			Game.UpdateCurrentPhase();
		}
	}

	public void FreeModeUnlocked() {
	}

	private IEnumerator CallSeries() {
		yield break;
	}

	public override void ConfigurePreShow(Action<NavScreen> callback) {
	}

	public override void ConfigurePostShow(Action<NavScreen> callback) {
	}

	public override void ConfigurePreHide(Action<NavScreen> callback) {
	}

	private void OnDisable() {
	}

	public void GoToGarage() {
		bool turboWaitingRewardVideo = Game.IsTurbo && !Game.IsTurboPauseDone;
		Action<ManagerAds.InterstitialAdUnit> onAdLoad = null;
		// Self-removing handler on both load and load-failure, so the garage preloads once
		// whichever event fires first. The null check skips work if this menu was destroyed.
		onAdLoad = delegate (ManagerAds.InterstitialAdUnit _) {
			Game.AdsSdk.OnInterstitialAdLoaded -= onAdLoad;
			Game.AdsSdk.OnInterstitialAdFailedToLoad -= onAdLoad;
			if (this != null) {
				NavigationObject<Navigation>.Instance.PreLoadScreen<GarageScreen>();
			}
		};
		Game.AdsSdk.OnInterstitialAdLoaded += onAdLoad;
		Game.AdsSdk.OnInterstitialAdFailedToLoad += onAdLoad;
		// The turbo flag is captured before the ad so TryFinalWave gets the state from when the
		// button was pressed.
		Game.AdsSdk.ShowInterstitialAd(ManagerAds.InterstitialAdUnit.Unit2, null, delegate {
			this.TryFinalWave(turboWaitingRewardVideo);
		});
	}

	private void InterstitialRequestFailedCallback(ManagerAds.InterstitialAdUnit adUnit) {
	}

	public void GoToGarageCallback() {
		try {
			// Any exception reading tutorial state falls back to the normal garage.
			if (Game.MyLevelInfo.Tutorial1) {
				UINavigationManager.Instance.ShowScreen<UIGameModeTutorial>();
			} else {
				UINavigationManager.Instance.ShowScreen<GarageScreen>();
			}
		} catch {
			UINavigationManager.Instance.ShowScreen<GarageScreen>();
		}
	}

	public void GoToGameModes() {
		bool turbo = false;
		if (Game.IsTurbo) {
			turbo = !Game.IsTurboPauseDone;
		}
		Game.AdsSdk.ShowInterstitialAd(ManagerAds.InterstitialAdUnit.Unit2, null, delegate {
			this.TryFinalWave(turbo);
		});
		// Unlike the other buttons, this preloads right away and doesn't wait for the ad load
		// events.
		NavigationObject<Navigation>.Instance.PreLoadScreen<UIModeIceParkour>();
	}

	public void GoToSeries() {
		bool turboWaitingRewardVideo = Game.IsTurbo && !Game.IsTurboPauseDone;

		Action<ManagerAds.InterstitialAdUnit> action = null;
		// Same one-shot pattern as GoToGarage.
		action = delegate (ManagerAds.InterstitialAdUnit _) {
			Game.AdsSdk.OnInterstitialAdLoaded -= action;
			Game.AdsSdk.OnInterstitialAdFailedToLoad -= action;
			if (this != null) {
				NavigationObject<Navigation>.Instance.PreLoadScreen<UIModeSeries>();
				base.StartCoroutine(this.CallSeries());
			}
		};

		Game.AdsSdk.OnInterstitialAdLoaded += action;
		Game.AdsSdk.OnInterstitialAdFailedToLoad += action;
		Game.AdsSdk.ShowInterstitialAd(ManagerAds.InterstitialAdUnit.Unit2, null, delegate {
			this.TryFinalWave(turboWaitingRewardVideo);
		});
	}

	public UIMainMenu() {
	}

	static UIMainMenu() {
	}

	public UIEconomyScroll economyScroll;

	public UIGarageCard garageCard;

	public UIDriveCard driveCard;

	public UIGameMode uiGameMode;

	public GameObject starterPackButton;

	public GameObject freeModeLocked;

	public GameObject freeModeUnlocked;

	public TextMeshProUGUI lbDistanceUnlock;

	public static bool isFirstTimeApp = true;

	public static int numMainMenuOpened = 0;
}
