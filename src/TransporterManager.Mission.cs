using System;

/// <summary>
/// The mission's results: a delivered mission pays its reward and bonus, saved, and a daily one counts
/// as a performed daily mission; a lost one ends the run as failed.
/// </summary>
public partial class TransporterManager
{
	/// <summary>
	/// Runs once the car has come to a stop after a run ends; ResetChallenge clears it.
	/// </summary>
	public Action onUiReady;

	private bool missionLost;

	/// <summary>
	/// Hands the scene's mission results to this run; a lost run stays lost until the next one.
	/// </summary>
	private void WatchMission()
	{
		missionLost = false;
		actionPhaseLogic.transporterInfo.IsWin = false;
		actionPhaseLogic.OnMissionSuccess = MissionSucceeded;
		actionPhaseLogic.OnMissionLost = MissionLost;
	}

	private void OnBrakeDelayCompleted()
	{
		onUiReady?.Invoke();
	}

	private void MissionSucceeded()
	{
		if (missionLost)
		{
			return;
		}
		actionPhaseLogic.transporterInfo.IsWin = true;
		ManagerDAO.Instance.PlayerInfo.totalCurrency += reward + bonusReward;
		ManagerDAO.Instance.SavePlayerInfo();
		// Only a daily run is a daily mission; the next daily one starts where WaitForGas respawns the car.
		if (BigHead.Instance.playMode == PlayModes.TransporterDaily)
		{
			GameDataManager.Instance.currDailyChallengeInfo.performedMissions++;
		}
		SendAnalyticsEnd(ChallangeResult_Original.success);
	}

	private void MissionLost()
	{
		missionLost = true;
		actionPhaseLogic.transporterInfo.IsWin = false;
		SendAnalyticsEnd(ChallangeResult_Original.fail);
	}
}
