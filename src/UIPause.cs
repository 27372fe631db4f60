/*
 * Runs the pause screen of a drive. When shown, it pauses the game unless it is already paused,
 * stamps the real time, picks a car to offer and fills the stats and distance reward panels. Its
 * buttons return to the drive or open the store, photo mode, garage or main menu. The store, photo
 * mode and garage paths report to analytics how long the pause has lasted.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIPause : NavScreen
{
	public override void ConfigureTopBars()
	{
		// ConfigureScreen replaces this with the real time.
		this.secondsSincePause = 0f;
		// One top bar, titled with the main menu text; its store is the play scene's.
		UITopbar topBar = UINavigationManager.Instance.GetTopBar<UITopbar>();
		if (topBar != null)
		{
			this.topBars = new NavTopBar[] { topBar };
			topBar.ConfigureTopBar(UIStore.Placement.top_bar_action_phase, UITopbar.TopLeftButtonState.SETTINGS, false, true, "UI_MAIN_MENU");
		}
	}

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback)
	{
		base.ConfigureScreen(callback);
		// This is a timestamp, not a duration. Time.realtimeSinceStartup ignores Time.timeScale,
		// so now minus this value measures the pause even if game time is stopped.
		this.secondsSincePause = Time.realtimeSinceStartup;
		// Shown again on the way back from a screen opened here: the drive stays paused.
		if (ActionPhaseLogic.activeInstance.gameState != ActionPhaseLogic.GameState.Paused)
		{
			ManagerAnalytics.Instance.FireEnterPauseMenu(ActionPhaseLogic.activeInstance.gameState);
			ActionPhaseLogic.activeInstance.PauseGame();
		}
		// The car offered is one ready to claim, else the next one that distance unlocks.
		this.carToUnlock = ManagerCarInfo.Instance.GetCarList().Find(car => car.IsReadyToClaim()) ?? ManagerCarInfo.Instance.GetNextCarToUnlockByDistance();
		if (this.carToUnlock != null)
		{
			// With a car to offer, the requirements panel takes the right panel's place, and
			// DataLoaded is cleared so UpdateRequirements fills it for this car.
			this.rightPanel.SetActive(false);
			this.uiGarageRequirements.gameObject.SetActive(true);
			this.uiGarageRequirements.DataLoaded = false;
			this.spCarToUnlock.transform.parent.gameObject.SetActive(false);
			this.UpdateRequirements();
		}
		else
		{
			this.rightPanel.SetActive(true);
			this.uiGarageRequirements.gameObject.SetActive(false);
		}
		this.UpdateInfo();
		// The garage button appears only when the offered car can be claimed now.
		this.garageButton.SetActive(this.IsReadyToUnlockCar());
		if (this.buttonsAdjustement != null)
		{
			// This runs after the garage button is toggled, so a count of active children sees
			// that button's current state.
			this.buttonsAdjustement.RelocateButtons();
		}
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		ManagerPopups.Instance.ShowPopupIfNeeded(PopupsQuery.Placements.pause);
		base.ConfigurePostShow(callback);
	}

	public void GoToGame()
	{
		// Back to the drive's screen, and the drive goes on.
		UINavigationManager.Instance.Back();
		ActionPhaseLogic.activeInstance.ResumePause();
	}

	public void GoToStore()
	{
		// Reports the last game state and the seconds since the screen was configured.
		ManagerAnalytics.Instance.FireEnterShopFromPause(ActionPhaseLogic.activeInstance.lastGameState, Time.realtimeSinceStartup - this.secondsSincePause);
		UINavigationManager.Instance.ShowScreen<UIStore>();
	}

	public void GoToPhotoMode()
	{
		ManagerAnalytics.Instance.FireEnterPhotoModeFromPause(ActionPhaseLogic.activeInstance.lastGameState, Time.realtimeSinceStartup - this.secondsSincePause);
		UINavigationManager.Instance.ShowScreen<UIFreeCamMode>();
	}

	public void GoToMainmenu()
	{
		ActionPhaseLogic.activeInstance.ResumePause();
		UINavigationManager.Instance.ShowScreen<UIMainMenu>();
	}

	public void RateUs()
	{
		// The flag is set as soon as the page is opened, whether or not a rating is given.
		Application.OpenURL(PlatformTools.RateAppUrl);
		PlayerPrefs.SetInt("RATED_GAME", 1);
	}

	/// <summary>
	/// Hides the base member. The garage is shown first. The challenge is then reset unless the
	/// camera mode flag is set, and that flag is cleared so it spares only a single return.
	/// </summary>
	public new void GoToActionPhase()
	{
		this.ViewCarInGarage();
		if (PlayerPrefs.GetInt("RESUME_FROM_CAMERA_MODE", 0) == 0)
		{
			this.ResetCurrentChallenge();
		}
		else
		{
			PlayerPrefs.SetInt("RESUME_FROM_CAMERA_MODE", 0);
		}
		ActionPhaseLogic.activeInstance.ResumePause();
	}

	public void ResetChallenge()
	{
		this.spCarToUnlock.transform.parent.gameObject.SetActive(false);
		// With no claimable car, the challenge restarts and the screen closes; with one, the
		// garage opens instead.
		if (!this.IsReadyToUnlockCar())
		{
			this.ResetCurrentChallenge();
			UINavigationManager.Instance.Back();
		}
		else
		{
			this.ViewCarInGarage();
		}
		// The drive goes on on both branches.
		ActionPhaseLogic.activeInstance.ResumePause();
	}

	/// <summary>
	/// The challenge being played, if any, puts its car back at its start.
	/// </summary>
	private void ResetCurrentChallenge()
	{
		ChallengeInGameManager challenge = UnityEngine.Object.FindObjectOfType<ChallengeInGameManager>();
		if (challenge != null)
		{
			challenge.ResetChallenge();
		}
	}

	private bool IsReadyToUnlockCar()
	{
		return this.carToUnlock != null && this.carToUnlock.IsReadyToClaim();
	}

	/// <summary>
	/// The reward of the reward tables counted in metres driven.
	/// </summary>
	internal static RewardsInfo DistanceReward
	{
		// Looked up on every access. Array.Find returns the first distance reward, or null when
		// there is none.
		get { return Array.Find(ManagerRewards.Instance.rewardsQuery.GetRewardInfo(), reward => reward.rewardType == RewardType.distance); }
	}

	private void UpdateInfo()
	{
		// Shown as unlocked over total, for instance "3/12".
		this.carCollectionInfo.text = ManagerCarInfo.Instance.GetNumOfCarsUnlockeds().ToString() + "/" + ManagerCarInfo.Instance.GetTotalNumOfFreeRoamCars().ToString();
		this.blueprintsInfo.text = ManagerBlueprint.Instance.GetBlueprintsAmountOwned().ToString();
		this.challengesInfo.text = ManagerChallenges.Instance.GetChallengeData().CompletedOfAll();
		// The distance driven, in kilometres.
		this.distanceInfo.text = BrireVio.Utils.Conversor.FromMToKm(ManagerDAO.Instance.PlayerInfo.totalMetersDriven).ToString("0.0");
		this.UpdateDistanceRewardStatus();
	}

	private void UpdateDistanceRewardStatus()
	{
		RewardsInfo reward = DistanceReward;
		// No distance reward in the tables: the block is hidden.
		if (reward == null)
		{
			this.distanceRewardGO.SetActive(false);
			return;
		}
		DistanceRewardInfo_DAO distance = (DistanceRewardInfo_DAO)reward.rewardsInfo_DAO;
		bool flag = distance.readyToClaim;
		this.distanceRewardGO.SetActive(true);
		if (flag)
		{
			// The claim button comes back (and answers again) for each reward ready.
			this.distanceRewardClaimButton.SetActive(true);
			this.distanceRewardClaimButton.GetComponent<Button>().interactable = true;
			// With a claimable amount, current shows the collected distance rounded up.
			int num = Mathf.CeilToInt(reward.condition - distance.distanceLeft);
			this.distanceRewardCredits.text = reward.reward.ToString();
			// For a condition of 5000 with 0.4 m left, this reads ceil(4999.6) = 5000.
			this.distanceRewardCurrent.text = num.ToString();
			this.distanceRewardTotal.text = reward.condition.ToString();
			return;
		}
		// Until the reward is ready, the current label shows the distance still left, rounded up;
		// 1234.2 shows as 1235.
		this.distanceRewardClaimButton.SetActive(false);
		this.distanceRewardCredits.text = reward.reward.ToString();
		this.distanceRewardCurrent.text = Mathf.CeilToInt(distance.distanceLeft).ToString();
		this.distanceRewardTotal.text = reward.condition.ToString();
	}

	private void UpdateRequirements()
	{
		this.uiGarageRequirements.gameObject.SetActive(true);
		// DataLoaded is set only once the car is claimable, so the requirements of a car that is
		// still locked are filled again on every call.
		if (this.uiGarageRequirements.DataLoaded)
		{
			return;
		}
		this.uiGarageRequirements.FillRequirements(this.carToUnlock.carID, false);
		if (this.IsReadyToUnlockCar())
		{
			this.uiGarageRequirements.DataLoaded = true;
		}
	}

	public void ClaimDistanceReward()
	{
		// The button stops answering before the claim, so a second tap before the refresh is not
		// taken. UpdateInfo shows it again if another reward is ready.
		this.distanceRewardClaimButton.GetComponent<Button>().interactable = false;
		DistanceReward.Claim();
		ManagerDAO.Instance.SavePlayerInfo();
		this.UpdateInfo();
	}

	public void ShowWarning()
	{
		// Confirming goes to the main menu.
		UINavigationManager.Instance.ShowPopUp<UIReturnHomeWarningPopup>().SetUpYesButtonCallBack(this.GoToMainmenu);
	}

	public void ViewCarInGarage()
	{
		ProcessPause instance = ProcessPause.Instance;
		if (instance != null)
		{
			// Lifts the main menu pause group, which is the group the more games button requests.
			instance.Resume(ProcessPause.Groups.MAIN_MENU);
		}
		ManagerAnalytics.Instance.FireEnterGarageFromPause(ActionPhaseLogic.activeInstance.lastGameState, Time.realtimeSinceStartup - this.secondsSincePause);
		UINavigationManager.Instance.ShowScreen<UIGarage>();
	}

	public float GetSecondsSincePause()
	{
		// Returns the stored timestamp, not an elapsed time.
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

	/// <summary>
	/// Holds the claimable car, or else the next car that distance unlocks; it is null when neither
	/// exists.
	/// </summary>
	private CarInfo carToUnlock;
}
