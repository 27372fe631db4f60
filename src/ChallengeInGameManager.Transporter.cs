using System;

/// <summary>
/// The running challenge's side of a transporter run: the car template hook, the next missions in
/// turn, and the reset after a lost run.
/// </summary>
public partial class ChallengeInGameManager : WELDALOR.SceneSingleton<ChallengeInGameManager>
{
	/// <summary>
	/// Raised with the victories of the car that a transporter run takes.
	/// </summary>
	public Action<int> ApplyCarTemplate = delegate
	{
	};

	public StartNewMission[] transporterMissions;

	private int transporterMission;

	public StartNewMission GetNewMission()
	{
		StartNewMission mission = transporterMissions[transporterMission % transporterMissions.Length];
		transporterMission++;
		return mission;
	}

	/// <summary>
	/// Ends the transporter run with its result, clears it and puts the player's car back at the
	/// run's start at once, then settles it there.
	/// </summary>
	public void OnReset(ChallangeResult_Original result)
	{
		TransporterManager transporter = TransporterManager.Instance;
		transporter.SendAnalyticsEnd(result);
		transporter.ResetChallenge();
		ActionPhaseLogic.activeInstance.PlayerCar.transform.SetPositionAndRotation(transporter.startPoint.position, transporter.startPoint.rotation);
		ActionPhaseLogic.activeInstance.RespawnCar(transporter.startPoint.position, transporter.startPoint.rotation);
	}
}

/// <summary>
/// The pack values of one transporter mission.
/// </summary>
[Serializable]
public class StartNewMission
{
	public int logValue;

	public int boxValue;

	public int barrelValue;
}
