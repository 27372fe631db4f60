using System;
using UnityEngine.SceneManagement;

/// <summary>
/// The current territory (the play scene's) and the daily transporter challenge's progress.
/// </summary>
public class GameDataManager : Singleton<GameDataManager>
{
	public DailyChallengeInfo currDailyChallengeInfo = new DailyChallengeInfo();

	public ActionPhaseLogic.Territory currentTerritory => ActionPhaseLogic.activeInstance.territoryDict[SceneManager.GetActiveScene().name];
}

[Serializable]
public class DailyChallengeInfo
{
	public int performedMissions;
}

public static class DailyChallenge
{
	public static int GetPerformedMissionsCount(DailyChallengeInfo info)
	{
		return info.performedMissions;
	}
}
