using UnityEngine;

/// <summary>
/// Times a run through the trial's checkpoints: won when the last one is passed within the
/// challenge's time.
/// </summary>
public class TrialInGameManager : ChallengeInGameManager
{
	public CheckpointController checkpointController;

	/// <summary>
	/// The checkpoints start anew with each run.
	/// </summary>
	protected override void PreStartChallenge()
	{
		this.checkpointController.gameObject.SetActive(false);
		this.checkpointController.gameObject.SetActive(true);
	}

	private void Update()
	{
		if (base.GetState() == ChallengeState.Playing && (this.checkpointController.AllPassed || this.chronometer.GetElapsedTime() >= (float)ManagerChallenges.Instance.GetChallenge(this.challengeID).timer))
		{
			base.EndChallenge();
		}
	}

	protected override void FinishChallenge(out bool success, out bool _rewardWithCurrency)
	{
		success = this.checkpointController.AllPassed && this.chronometer.GetElapsedTime() <= (float)ManagerChallenges.Instance.GetChallenge(this.challengeID).timer;
		_rewardWithCurrency = true;
	}
}
