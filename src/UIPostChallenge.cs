/*
 * Popup shown after a challenge ends. ConfigurePostChallenge stores the reward car of the
 * challenge just played and shows the fail icon on failure. ConfigurePostChallengeSeries writes
 * the score text and configures the series panel, and ResetChallenge hides both icons.
 * CarUnlockedClicked passes the stored car to UIShowVehicleToUnlock.
 */
using System;
using System.Globalization;
using TMPro;
using UnityEngine;

public class UIPostChallenge : NavPopUp
{
	public override void ConfigurePreShow(Action<NavPopUp> callback)
	{
		// Prepares nothing before showing, so the callback runs at once; a null callback is
		// skipped.
		callback?.Invoke(this);
	}

	public void ConfigurePostChallenge(bool success)
	{
		// Reports the reward car only when the challenge played is completed; otherwise none.
		ChallengeInfo challenge = ManagerChallenges.Instance.GetChallenge(ChallengeInGameManager.Instance.challengeID);
		this._unlockedCarID = (challenge.IsCompleted ? challenge.CarReward : CarID.none);
		// This class only turns the fail icon on here and off in ResetChallenge.
		if (!success && this.failIcon != null)
		{
			this.failIcon.SetActive(true);
		}
		ChallengeType challengeType = ChallengeInGameManager.Instance.GetChallengeType();
		if (challengeType == ChallengeType.transporter)
		{
			this.CoinfigurePostChallengeTransporter(success);
		}
	}

	public void ResetChallenge()
	{
		if (this.victoryIcon != null)
		{
			this.victoryIcon.SetActive(false);
		}
		if (this.failIcon != null)
		{
			this.failIcon.SetActive(false);
		}
	}

	public void CarUnlockedClicked()
	{
		// Requires a UIShowVehicleToUnlock in the scene and passes CarID.none when the challenge
		// was not completed.
		UnityEngine.Object.FindObjectOfType<UIShowVehicleToUnlock>().Init(this._unlockedCarID);
	}

	public void StartClick()
	{
	}

	public void CoinfigurePostChallengeTransporter(bool success)
	{
	}

	public void ConfigurePostChallengeSeries(bool success, float score, int stars)
	{
		// A positive score gets one decimal in the current culture, so 12.34 shows as "12.3" (or
		// "12,3" where a comma is the decimal mark). Zero or a negative score uses the default
		// formatting, such as "0".
		if (score > 0f)
		{
			CultureInfo infoWithOverride = CultureInfo.CurrentCulture;
			string arg = score.ToString("#0.0", infoWithOverride);
			this.lbRecord.text = string.Format("{0} {1}", arg, LocalizationManager.GetTranslation("SCORE_SECONDS"));
		}
		else
		{
			this.lbRecord.text = string.Format("{0} {1}", score, LocalizationManager.GetTranslation("SCORE_SECONDS"));
		}
		this.seriePostChallenge.ConfigureSerieChallenge();
	}

	public TextMeshProUGUI lbRecordTitle;

	public TextMeshProUGUI lbRecord;

	public GameObject victoryIcon;

	public GameObject failIcon;

	public TextMeshProUGUI lbChallengeCompleted;

	public SeriesPostChallenge seriePostChallenge;

	private const string COMPLETED_FORMAT = "{0} {1}";

	/// <summary>
	/// Set by ConfigurePostChallenge and read only when the unlocked-car button is clicked.
	/// </summary>
	private CarID _unlockedCarID;
}
