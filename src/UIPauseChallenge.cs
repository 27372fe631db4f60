using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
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
	/// When the pause opened, compared against the real-time seconds to reject taps.
	/// </summary>
	private float secondsSincePause;

	private CarInfo carToUnlock;

	public override void ConfigureTopBars()
	{
		topBars = new NavTopBar[0];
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
		// Shown again on the way back from a screen opened here: the challenge stays paused.
		if (ActionPhaseLogic.activeInstance.gameState != ActionPhaseLogic.GameState.Paused)
		{
			ManagerAnalytics.Instance.FireEnterPauseMenu(ActionPhaseLogic.activeInstance.gameState);
			ActionPhaseLogic.activeInstance.PauseGame();
		}
		this.secondsSincePause = Time.realtimeSinceStartup;
		this.UpdateInfo();
		this.UpdateDistanceRewardStatus();
		this.UpdateRequirements();
	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		callback(this);
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		ManagerPopups.Instance.ShowPopupIfNeeded(PopupsQuery.Placements.pause);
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
		// Back to the challenge's screen, and the challenge goes on.
		UINavigationManager.Instance.Back();
		ActionPhaseLogic.activeInstance.ResumePause();
	}

	public void GoToStore()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		// The store opens as the top bar opens it, for its placement.
		ManagerAnalytics.Instance.FireEnterShopFromPause(ActionPhaseLogic.activeInstance.lastGameState, this.SecondsWaited);
		UINavigationManager.Instance.GetScreen<UIStore>().SetPlacement(UIStore.Placement.top_bar_action_phase);
		ManagerAnalytics.Instance.FireOpenStore(UIStore.Placement.top_bar_action_phase);
		UINavigationManager.Instance.ShowScreen<UIStore>();
	}

	public void GoToPhotoMode()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		this.SendBackToMenuMetric();
		ManagerAnalytics.Instance.FireEnterPhotoModeFromPause(ActionPhaseLogic.activeInstance.lastGameState, this.SecondsWaited);
		UINavigationManager.Instance.ShowScreen<UIPhotoMode>();
	}

	public void GoToMainmenu()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		this.SendBackToMenuMetric();
		ActionPhaseLogic.activeInstance.ResumePause();
		UINavigationManager.Instance.ShowScreen<UIMainMenu>();
	}

	public void GoToActionPhase()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		this.SendEndsChallengeMetric(ChallangeResult_Original.success);
		UINavigationManager.Instance.Back();
		ActionPhaseLogic.activeInstance.ResumePause();
		// The run starts over once the pause is closed, so the challenge goes on from its start.
		this.ResetChallenge();
	}

	/// <summary>
	/// Starts the running challenge over as a new start of it would: a new clock, the car back at
	/// the start and the counts anew, waiting for gas.
	/// </summary>
	public void ResetChallenge()
	{
		ChallengeInGameManager challenge = ChallengeInGameManager.Instance;
		challenge.chronometer = new Chronometer();
		challenge.ConfigureSpawnPoint_ResetChallenge();
		challenge.DoPreStartChallenge();
	}

	/// <summary>
	/// True in the instant the pause opened. Every button handler returns early on true.
	/// </summary>
	private bool IsUserTryingMultipleClick()
	{
		return this.secondsSincePause == Time.realtimeSinceStartup;
	}

	private void UpdateInfo()
	{
		// Picks a car ready to claim; carToUnlock keeps its old value when none matches.
		CarInfo ready = ManagerCarInfo.Instance.GetCarList().Find(car => car.IsReadyToClaim());
		if (ready != null)
		{
			this.carToUnlock = ready;
		}
		this.spCarToUnlock.gameObject.SetActive(ready != null);
		int totalBlueprints = ManagerBlueprint.Instance.GetBlueprintsAmountOwned();
		this.blueprintsInfo.text = totalBlueprints.ToString();
		// The blueprint goal shows as "have/need". Example: 12 held and 30 in all shows "12/30".
		// With no pending goal, distanceInfo shows the distance driven instead.
		if (ManagerBlueprint.Instance.GetTotalBlueprintsAmount() > totalBlueprints)
		{
			this.blueprintsInfo.text += "/" + ManagerBlueprint.Instance.GetTotalBlueprintsAmount().ToString();
		}
		else
		{
			this.distanceInfo.text = BrireVio.Utils.Conversor.FromMToKm(ManagerDAO.Instance.PlayerInfo.totalMetersDriven).ToString("0.0");
		}
		this.challengesInfo.text = ManagerChallenges.Instance.GetChallengeData().CompletedOfAll();
		this.carCollectionInfo.text = ManagerCarInfo.Instance.GetNumOfCarsUnlockeds().ToString() + "/" + ManagerCarInfo.Instance.GetTotalNumOfFreeRoamCars().ToString();
	}

	/// <summary>
	/// The distance reward of the reward tables while it is ready to claim, else null.
	/// </summary>
	private RewardsInfo ReadyDistanceReward
	{
		get
		{
			RewardsInfo reward = UIPause.DistanceReward;
			return reward != null && ((DistanceRewardInfo_DAO)reward.rewardsInfo_DAO).readyToClaim ? reward : null;
		}
	}

	private void UpdateDistanceRewardStatus()
	{
		RewardsInfo reward = this.ReadyDistanceReward;
		// Shown only while a reward is ready to claim.
		this.distanceRewardGO.SetActive(reward != null);
		if (reward == null)
		{
			this.distanceRewardClaimButton.SetActive(false);
			return;
		}
		// The collected distance, rounded up.
		this.distanceRewardCurrent.text = Mathf.CeilToInt(reward.condition - ((DistanceRewardInfo_DAO)reward.rewardsInfo_DAO).distanceLeft).ToString();
		this.distanceRewardTotal.text = reward.condition.ToString();
		this.distanceRewardCredits.text = reward.reward.ToString();
		this.distanceRewardClaimButton.SetActive(true);
		this.distanceRewardClaimButton.transform.localScale = Vector3.zero;
		// The button pops from scale zero to full over 0.4 s after a 0.5 s delay.
		this.distanceRewardClaimButton.transform.DOScale(Vector3.one, 0.4f).SetDelay(0.5f);
	}

	private void UpdateRequirements()
	{
		// The requirements panel is shown only when the catalog holds more than one car.
		this.uiGarageRequirements.gameObject.SetActive(ManagerCarInfo.Instance.GetCarList().Count > 1 && this.carToUnlock != null);
		if (this.carToUnlock != null)
		{
			this.uiGarageRequirements.FillRequirements(this.carToUnlock.carID, false);
		}
	}

	/// <summary>
	/// Grants the next distance reward's credits once and hides the button so it cannot be tapped
	/// twice.
	/// </summary>
	public void ClaimDistanceReward()
	{
		RewardsInfo reward = this.ReadyDistanceReward;
		// Nothing ready means there is nothing to grant.
		if (reward == null)
		{
			return;
		}
		reward.Claim();
		ManagerDAO.Instance.SavePlayerInfo();
		this.distanceRewardClaimButton.SetActive(false);
	}

	public void ShowWarning()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		// The flag is stored before the popup opens; confirming calls GoToMainmenu.
		PlayerPrefs.SetInt("BackToHomeWarning", 1);
		UINavigationManager.Instance.ShowPopUp<UIReturnHomeWarningPopup>().SetUpYesButtonCallBack(delegate()
		{
			this.GoToMainmenu();
		});
	}

	public void ViewCarInGarage()
	{
		if (this.IsUserTryingMultipleClick())
		{
			return;
		}
		ManagerAnalytics.Instance.FireEnterGarageFromPause(ActionPhaseLogic.activeInstance.lastGameState, this.SecondsWaited);
		UINavigationManager.Instance.ShowScreen<UIGarage>();
		// The garage shows the car to unlock, else the default one.
		UnityEngine.Object.FindObjectOfType<UIShowVehicleToUnlock>().Init(this.carToUnlock != null ? this.carToUnlock.carID : CarID.ZALDENEX);
	}

	public float GetSecondsSincePause()
	{
		return this.secondsSincePause;
	}

	/// <summary>
	/// Real-time seconds since the pause opened.
	/// </summary>
	private float SecondsWaited
	{
		get { return Time.realtimeSinceStartup - this.secondsSincePause; }
	}

	private void SendEndsChallengeMetric(ChallangeResult_Original challangeResult)
	{
		ChallengeInGameManager challenge = ChallengeInGameManager.Instance;
		ManagerAnalytics.Instance.FireEndsChallenge(challenge.challengeID, challenge.chronometer.GetElapsedTime().ToString(), challenge.GetChallengeType(), ActionPhaseLogic.activeInstance.currentZone.ToString(), challangeResult.ToString());
	}

	private void SendBackToMenuMetric()
	{
		ManagerAnalytics.Instance.FireBackToMenu(ChallengeInGameManager.Instance.GetChallengeType().ToString(), ManagerDAO.Instance.PlayerInfo.selectedCar, ActionPhaseLogic.activeInstance.currentZone.ToString(), ActionPhaseLogic.activeInstance.lastGameState, this.SecondsWaited);
	}
}
