using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIPause : NavScreen
{
	public override void ConfigureTopBars()
	{
		this.secondsSincePause = 0f;
		NavTopBar[] array = new NavTopBar[1];
		// One top bar in the upper right, titled with the main menu text.
		array[0] = new NavTopBar(NavTopBar.Orientation.UP_RIGHT, delegate(NavScreen n, NavTopBar b)
		{
			b.UpdateTopBarTitle(LocalizationManager.GetTranslation("UI_MAIN_MENU"));
		});
		this.topBars = array;
	}

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback)
	{
		base.ConfigureScreen(callback);
		PB_Game_State.CurrentGameState = PB_Game_State.GameState.pause;
		// The special car is offered at most once per flag: first when it appears (unless all
		// challenges are done), then once as a first-time dialog.
		CarInfo unresonatorReward = PB_ProgressionManager.Instance.UnresonatorReward;
		if (unresonatorReward != null)
		{
			if (!PB_ProgressionManager.Instance.UnresonatorUnlockInitAnimDone)
			{
				PB_ProgressionManager.Instance.UnresonatorAppeared(unresonatorReward.CarGroup);
				if (!PB_ProgressionManager.AllChallengesCompleted())
				{
					this.carToUnlock = unresonatorReward;
					PB_ProgressionManager.Instance.UnresonatorUnlockInitAnimDone = true;
				}
			}
			else if (!PB_ProgressionManager.Instance.UnresonatorFirstTimeDialogShown)
			{
				this.carToUnlock = unresonatorReward;
				PB_ProgressionManager.Instance.UnresonatorFirstTimeDialogShown = true;
			}
		}
		if (this.carToUnlock != null)
		{
			// The unlock requirements panel replaces the stats panel while a car is pending.
			this.rightPanel.SetActive(false);
			this.uiGarageRequirements.SetRewardsCar(this.carToUnlock);
			this.uiGarageRequirements.gameObject.SetActive(true);
			// Cleared so UpdateRequirements reloads the data for this car.
			this.uiGarageRequirements.DataLoaded = false;
			this.spCarToUnlock.transform.parent.gameObject.SetActive(false);
			this.UpdateRequirements();
			if (this.carToUnlock.CarGroup == 686)
			{
				PB_ProgressionManager.Instance.AnalyticsEventCulver();
			}
		}
		else
		{
			this.rightPanel.SetActive(true);
			this.uiGarageRequirements.gameObject.SetActive(false);
		}
		this.UpdateInfo();
		// The garage button is shown only when the car can be unlocked now.
		this.garageButton.SetActive(this.IsReadyToUnlockCar());
		// Buttons are relocated after visibility changes so spacing matches the active set.
		if (this.buttonsAdjustement != null)
		{
			this.buttonsAdjustement.RelocateButtons();
		}
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		base.ConfigurePostShow(callback);
	}

	public void GoToGame()
	{
		MonoBehaviour.FindObjectOfType<UINavController>().GoToScreen("UIConfirmationScreenQuit");
	}

	public void GoToStore()
	{
		MonoBehaviour.FindObjectOfType<UINavController>().GoToScreen("UIScreenMarketConnectedBack");
	}

	public void GoToPhotoMode()
	{
		MonoBehaviour.FindObjectOfType<UINavController>().GoToScreen("UIConfirmationScreenPhotoMode");
	}

	public void GoToMainmenu()
	{
		MonoBehaviour.FindObjectOfType<UINavController>().GoToScreen("UIConfirmationScreenMainMenu");
	}

	public void RateUs()
	{
		if (TelemetryManager.Instance != null)
		{
			TelemetryManager.Instance.LogTelemetryEvent(TelemetryEvents.RateUsClick, "RATE_US_CLICK", 0);
		}
		Application.OpenURL(PlatformTools.RateAppUrl);
		PlayerPrefs.SetInt("RATED_GAME", 1);
	}

	public new void GoToActionPhase()
	{
		if (this.carToUnlock != null)
		{
			JuiceController controllerRef = JuiceController.ControllerRef;
			bool? flag = (controllerRef != null) ? new bool?(controllerRef.HasJuicedItems()) : null;
			bool flag2 = true;
			// Leaving is blocked while a car is pending and juiced items remain.
			if (flag.GetValueOrDefault() == flag2 & flag != null)
			{
				return;
			}
		}
		this.ViewCarInGarage();
		// Returning from camera mode keeps the challenge and clears the flag; otherwise the
		// challenge restarts.
		if (PersistentSettings.GetInt("RESUME_FROM_CAMERA_MODE", 0) == 0)
		{
			PB_ProgressionManager.Instance.ResetCurrentChallenge();
		}
		else
		{
			PersistentSettings.SetInt("RESUME_FROM_CAMERA_MODE", 0);
		}
		PB_Game_State.CurrentGameState = PB_Game_State.GameState.action_phase;
	}

	public void ResetChallenge()
	{
		ControlsInputManager.UnoccupyPauseController();
		this.spCarToUnlock.transform.parent.gameObject.SetActive(false);
		// A car waiting to unlock but not yet ready is collected and a reminder is added.
		if (!PB_ProgressionManager.AllChallengesCompleted() && PB_ProgressionManager.Instance.UnresonatorCarIsWaitingToBeUnlocked() && !this.IsReadyToUnlockCar())
		{
			Bank.AddReminder(Bank.ReminderType.CULVER, PB_ProgressionManager.Instance.UnresonatorReward.CarGroup);
			PB_ProgressionManager.Instance.CollectCar(PB_ProgressionManager.Instance.UnresonatorReward.CarGroup, true, false);
		}
		if (!this.IsReadyToUnlockCar())
		{
			PB_ProgressionManager.Instance.ManageLoginChallenge();
			UnityEngine.Object.FindObjectOfType<GameMusicManager>().ResetCurrentMusicTrack();
			PB_ProgressionManager.Instance.ResetCurrentChallenge();
		}
		else
		{
			this.ViewCarInGarage();
			PB_Game_State.CurrentGameState = PB_Game_State.GameState.action_phase;
		}
		// The state is set to action phase on both branches.
		PB_Game_State.CurrentGameState = PB_Game_State.GameState.action_phase;
	}

	private void UpdateInfo()
	{
		// Progress is shown as found/total for cars and challenges.
		this.carCollectionInfo.text = PB_ProgressionManager.Instance.CovertSteelsCounter().ToString() + "/" + PB_ProgressionManager.CarGroupsFound.Count.ToString();
		this.blueprintsInfo.text = ((int)PB_ProgressionManager.Instance.Health.GetProfileData().exp).ToString();
		this.challengesInfo.text = PB_ProgressionManager.Instance.ChallengesCompleteStateInt().ToString() + "/" + PB_ProgressionManager.Instance.Challenges.ChallengePool.Length.ToString();
		// Distance includes the amount still to collect, so the total counts unclaimed distance.
		this.distanceInfo.text = PB_ProgressionManager.Instance.TotalDistanceString(Units.Length.Kilometre, PB_ProgressionManager.Instance.DistanceTraveled() + PB_ProgressionManager.Instance.DistanceToCollect, false, true);
		this.UpdateDistanceRewardStatus();
	}

	private void UpdateDistanceRewardStatus()
	{
		// With a claimable amount, current shows the collectable distance rounded up.
		bool flag = PB_ProgressionManager.Instance.DistanceToClaim() > 0;
		this.distanceRewardGO.SetActive(true);
		if (flag)
		{
			int num = Mathf.CeilToInt(PB_ProgressionManager.Instance.DistanceToCollect);
			this.distanceRewardCredits.text = PB_ProgressionManager.Instance.DistanceRewardCreditsReward().ToString();
			this.distanceRewardCurrent.text = num.ToString();
			this.distanceRewardTotal.text = PB_ProgressionManager.Instance.DistanceToNextReward().ToString();
			return;
		}
		// A next reward of 0 means none remains, so the block is hidden.
		if (PB_ProgressionManager.Instance.DistanceToNextReward() == 0)
		{
			this.distanceRewardGO.SetActive(false);
			return;
		}
		// Otherwise it shows the distance left, e.g. next at 50 after 42.3 travelled shows 8.
		this.distanceRewardClaimButton.SetActive(false);
		this.distanceRewardCredits.text = PB_ProgressionManager.Instance.DistanceRewardCreditsReward().ToString();
		this.distanceRewardCurrent.text = Mathf.CeilToInt(PB_ProgressionManager.Instance.GetTotalDistanceForNextReward() - PB_ProgressionManager.Instance.DistanceTraveled()).ToString();
		this.distanceRewardTotal.text = PB_ProgressionManager.Instance.DistanceToNextReward().ToString();
	}

	private void UpdateRequirements()
	{
		this.uiGarageRequirements.gameObject.SetActive(true);
		// Data is cached only once the car is ready, so unfinished requirements refresh on every
		// visit.
		if (this.uiGarageRequirements.DataLoaded)
		{
			return;
		}
		PB_ProgressionManager.Instance.configUnresonatorRequirements();
		this.uiGarageRequirements.SetRequirementInfo(PB_ProgressionManager.Instance.UnresonatorRequirements);
		PB_ProgressionManager.Instance.configRequiredChallenges();
		this.uiGarageRequirements.SetChallengeInfo(PB_ProgressionManager.Instance.challengesNotCopleted());
		if (this.IsReadyToUnlockCar())
		{
			this.uiGarageRequirements.DataLoaded = true;
		}
	}

	public void ClaimDistanceReward()
	{
		// Disabled first so a second tap cannot claim twice before the refresh.
		this.distanceRewardClaimButton.GetComponent<Button>().interactable = false;
		PB_ProgressionManager.Instance.CastElement();
		// Saved immediately so the claimed reward persists if the game closes.
		PB_CarProfile.SaveProgress();
		this.UpdateInfo();
	}

	public void ShowWarning()
	{
		MonoBehaviour.FindObjectOfType<UINavController>().GoToScreen("UIConfirmationScreenModifiedContent");
	}

	public void ViewCarInGarage()
	{
		ProcessPause instance = ProcessPause.Instance;
		if (instance != null)
		{
			// Resumes the main menu group paused elsewhere before opening the garage.
			instance.Resume(ProcessPause.Groups.MAIN_MENU);
		}
		UIMainMenuEvents.OnGoToGarage();
		UINavController uinavController = UnityEngine.Object.FindObjectOfType<UINavController>();
		uinavController.GoToScreen("UIScreenGarage");
		// Navigation is locked once the garage screen is requested.
		uinavController.SetBlocked(true);
	}

	public float GetSecondsSincePause()
	{
		return this.secondsSincePause;
	}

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

	public GameObject garageButton;

	public GameObject rightPanel;

	public UIPauseButtonsAdjustement buttonsAdjustement;

	private float secondsSincePause;

	private CarInfo carToUnlock;
}
