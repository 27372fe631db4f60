using System;
using System.Collections;
using UnityEngine;
using TMPro;

public class UIMainMenu : NavScreen {
	/// <summary>
	/// The main menu's bar opens the settings and shows the store (this game has no levels, series
	/// tours or dialogue).
	/// </summary>
	public override void ConfigureTopBars() {
		UITopbar topBar = UINavigationManager.Instance.GetTopBar<UITopbar>();
		if (topBar != null) {
			this.topBars = new NavTopBar[] { topBar };
			topBar.ConfigureTopBar(UIStore.Placement.top_bar_main, UITopbar.TopLeftButtonState.SETTINGS, false, true, "UI_MAIN_MENU");
		}
	}

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback) {
		this.FreeModeUnlocked();
		base.ConfigureScreen(callback);
	}

	/// <summary>
	/// Free mode unlocks once the player has driven its metres; until then the menu shows the metres
	/// left.
	/// </summary>
	public void FreeModeUnlocked() {
		PlayerInfo_DAO player = ManagerDAO.Instance.PlayerInfo;
		int meters = GameModesQuery.Load().GetGameModeMetersToUnlock(GameMode.Free);
		if (player.totalMetersDriven >= meters) {
			player.freeModeUnlocked = true;
		}
		this.freeModeLocked.SetActive(!player.freeModeUnlocked);
		this.freeModeUnlocked.SetActive(player.freeModeUnlocked);
		this.lbDistanceUnlock.text = Mathf.CeilToInt(meters - player.totalMetersDriven) + "m";
	}

	private IEnumerator CallSeries() {
		yield return null;
		Navigation.Instance.ConfigureAndNavigateTo(ScreenID.SeriesSelectionMenu);
	}

	public override void ConfigurePreShow(Action<NavScreen> callback) {
		UIMainMenu.numMainMenuOpened++;
		callback(this);
	}

	public override void ConfigurePostShow(Action<NavScreen> callback) {
		callback(this);
		ManagerPopups.Instance.ShowPopupIfNeeded(PopupsQuery.Placements.main_menu);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback) {
		callback(this);
	}

	private void OnDisable() {
	}

	/// <summary>
	/// Each way out of the menu may show the menu's interstitial first.
	/// </summary>
	public void GoToGarage() {
		Managers.Instance.managerAds.TriggerGarageInterstitial();
		this.GoToGarageCallback();
	}

	private void InterstitialRequestFailedCallback(ManagerAds.InterstitialAdUnit adUnit) {
	}

	public void GoToGarageCallback() {
		UINavigationManager.Instance.ShowScreen<UIGarage>();
	}

	public void GoToGameModes() {
		Managers.Instance.managerAds.TriggerGarageInterstitial();
		UINavigationManager.Instance.ShowScreen<UIGameMode>();
	}

	public void GoToSeries() {
		Managers.Instance.managerAds.TriggerGarageInterstitial();
		base.StartCoroutine(this.CallSeries());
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
