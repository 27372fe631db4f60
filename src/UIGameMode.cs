/*
 * Game-mode menu screen: on show it fills three "owned/total" counters and binds each mode button
 * to a launch handler chosen by GoToMode. The launch handlers log the screen and keep the ad
 * manager's interstitial failure handler subscribed once, so a failed ad loads the game scene.
 * They then copy the d-pad flag into SelectionManager and ask Navigation for the next screen. Free
 * and checkpoint launches pass through IsUserTryingMultipleClick, whose isLoadingGame flag
 * ConfigureScreen clears on each configuration. Some routes also load the default checkpoint scene
 * and come back through BackToGame when ManagerCheckpoints raises PlayerIsReady.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class UIGameMode : NavScreen
{
	[Header("Texts")]
	[SerializeField] private TextMeshProUGUI carCollectionCountText;
	[SerializeField] private TextMeshProUGUI challengesCountText;
	[SerializeField] private TextMeshProUGUI blueprintsCountText;

	[Header("Buttons")]
	[SerializeField] private Transform freeMode;
	[SerializeField] private Transform checkpointMode;
	[SerializeField] private Transform trafficMode;
	[SerializeField] private VeilActivation veilBehaviour;

	[Header("Selected")]
	[SerializeField] private UIGameModeButton[] gameModeButtons;

	private bool isLoadingGame = false;

	/// <summary>
	/// Renders owned over total, so 12 unlocked of 40 free-roam cars shows as "12/40".
	/// </summary>
	private static readonly string countFormat = "{0}/{1}";

	public override void ConfigureTopBars() { }

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback)
	{
		isLoadingGame = false;

		// A positive EventSystemHasToUpdate means the menu was reached with the d-pad. It is reset
		// to 0 so the signal is used only once, and then the EventSystem focuses the first
		// selectable button.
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

	/// <summary>
	/// Fills the collection counts (cars, challenges, blueprints) and sets up the mode buttons.
	/// </summary>
	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		carCollectionCountText.text = string.Format(countFormat, ManagerCarInfo.Instance.GetNumOfCarsUnlockeds(), ManagerCarInfo.Instance.GetTotalNumOfFreeRoamCars());
		var challenges = ManagerChallenges.Instance.GetChallengeData().challengeStates;
		// Only challenges whose state is COMPLETED are counted against all listed states, so 3
		// completed of 20 gives "3/20".
		challengesCountText.text = string.Format(countFormat, challenges.FindAll(challenge => challenge.state == ManagerChallengeData.ChallengeState.COMPLETED).Count, challenges.Count);
		blueprintsCountText.text = string.Format(countFormat, ManagerBlueprint.Instance.GetBlueprintsAmountOwned(), ManagerBlueprint.Instance.GetTotalBlueprintsAmount());
		foreach (UIGameModeButton button in gameModeButtons)
			button.Setup(GoToMode(button.gameMode));
		callback(this);
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		// The popup check runs only after the show callback has returned.
		callback(this);
		ManagerPopups.Instance.ShowPopupIfNeeded(PopupsQuery.Placements.game_modes_menu);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback)
	{
		callback(this);
	}

	public void BackToGame()
	{
		ManagerGoogleUpdated.instance.LogScreen("GrumpyGameModeMenu");
		// SetDefaultSpawnPoint also attaches this method as a PlayerIsReady handler. It hands the
		// d-pad state to SelectionManager before going back to the horizontal page.
		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
		Navigation.instance.navigate.BackToHorizontalPage();
	}

	private void GoToFreeMode()
	{
		if (!IsUserTryingMultipleClick())
		{
			ManagerGoogleUpdated.instance.LogScreen("GrumpyFreeRoamLevelSelect");
			// If an interstitial request fails, the "Game" scene is loaded directly. The handler
			// is removed before being added, so it stays subscribed at most once.
			Managers.Instance.managerAds.InterstitialRequestFailed -= InterstitialRequestFailedCallback;
			Managers.Instance.managerAds.InterstitialRequestFailed += InterstitialRequestFailedCallback;

			SetDefaultSpawnPoint();

			SelectionManager.Instance.madeCurrentSelection = true;
			SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;

			Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.FreeModeMenu);
		}
	}

	private void GoToCheckpointMode()
	{
		if (!IsUserTryingMultipleClick())
		{
			ManagerGoogleUpdated.instance.LogScreen("GrumpyCheckPointChallengeLevelSelect");
			Managers.Instance.managerAds.InterstitialRequestFailed -= InterstitialRequestFailedCallback;
			Managers.Instance.managerAds.InterstitialRequestFailed += InterstitialRequestFailedCallback;

			// There are three routes. All blueprints unlocked opens map selection, and a low
			// blueprint count opens mission selection. Otherwise traffic selection opens without
			// loading the default checkpoint scene.
			if (ManagerBlueprint.allBlueprintsUnlocked)
			{
				SetDefaultSpawnPoint();
				SelectionManager.Instance.madeCurrentSelection = true;
				SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
				Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.MapSelectionMenu);
			}
			else
			{
				if (ManagerBlueprint.LowNumberOfBlueprints())
				{
					SetDefaultSpawnPoint();
					SelectionManager.Instance.madeCurrentSelection = true;
					SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
					Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.MissionSelectionMenu);
				}
				else
				{
					SelectionManager.Instance.madeCurrentSelection = true;
					SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;
					Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.TrafficSelectionMenu);
				}
			}
		}
	}

	/// <summary>
	/// Unlike the free and checkpoint handlers, this one has no IsUserTryingMultipleClick check, so
	/// every tap runs it.
	/// </summary>
	public void GoToTrafficMode()
	{
		ManagerGoogleUpdated.instance.LogScreen("GrumpyTrafficChallengeLevelSelect");
		Managers.Instance.managerAds.InterstitialRequestFailed -= InterstitialRequestFailedCallback;
		Managers.Instance.managerAds.InterstitialRequestFailed += InterstitialRequestFailedCallback;

		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;

		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.TrafficSelectionMenu);
	}
	
	public void GoToSeriesMode()
	{
		ManagerGoogleUpdated.instance.LogScreen("GrumpySeriesChallengeLevelSelect");
		Managers.Instance.managerAds.InterstitialRequestFailed -= InterstitialRequestFailedCallback;
		Managers.Instance.managerAds.InterstitialRequestFailed += InterstitialRequestFailedCallback;

		SelectionManager.Instance.madeCurrentSelection = true;
		SelectionManager.Instance.isNavigatingWithDpad = isNavigatingWithDPad;

		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.SeriesSelectionMenu);
	}

	private UnityAction GoToMode(GameMode gameMode)
	{
		// Any mode other than Free, Checkpoint or Traffic falls through to the series handler.
		switch (gameMode)
		{
			case GameMode.Free: return GoToFreeMode;
			case GameMode.Checkpoint: return GoToCheckpointMode;
			case GameMode.Traffic: return GoToTrafficMode;
			default: return GoToSeriesMode;
		}
	}

	private void SetDefaultSpawnPoint()
	{
		// The handler is attached before the scene load starts, so an event raised during
		// LoadDefaultScene still reaches BackToGame.
		ManagerCheckpoints.PlayerIsReady += BackToGame;
		ManagerCheckpoints.LoadDefaultScene();
	}

	/// <summary>
	/// The adUnit argument is ignored, so any failed interstitial loads the game scene.
	/// </summary>
	void InterstitialRequestFailedCallback(ManagerAds.InterstitialAdUnit adUnit)
	{
		LoadGame();
	}

	private void LoadGame()
	{
		// The scene name is the enum member's name, "LV_02Game".
		SceneManager.LoadScene(Scenes.LV_02Game.ToString());
	}

	/// <summary>
	/// The first call sets the flag and returns false, and later calls return true until
	/// ConfigureScreen resets it, so one free or checkpoint launch can happen per showing.
	/// </summary>
	private bool IsUserTryingMultipleClick()
	{
		if (isLoadingGame) return true;

		isLoadingGame = true;
		return false;
	}
}
