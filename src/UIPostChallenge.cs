using System;
using System.Globalization;
using TMPro;
using UnityEngine;

public class UIPostChallenge : NavPopUp
{
	public override void ConfigurePreShow(Action<NavPopUp> callback)
	{
	}

	public void ConfigurePostChallenge(bool success)
	{
		// Reports the reward car only when the season's first unlocked challenge is completed;
		// otherwise CarID.any.
		ChallengeInfo challenge = Global.gameData.GetChallenge(Global.gameData.seasonChallenge.season.FirstUnlockedChallenge.ID);
		this._unlockedCarID = (challenge.state.Equals(ChallengeState.Completed) ? challenge.CarReward : CarID.any);
		if (!success && this.failIcon != null)
		{
			this.failIcon.SetActive(true);
		}
		ChallengeType challengeType = Global.gameData.lastChallengeType;
		if (challengeType == ChallengeType.transporter)
		{
			this.CoinfigurePostChallengeTransporter(success);
		}
	}

	public void ResetChallenge()
	{
		this.transporterSuccess.Reset();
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
		NavigationManager instance = NavigationManager.Instance;
		string popupID = UIPopups.Popups.GarageCarSelected.ToString();
		Action<string> callback = delegate(string param)
		{
			UnityEngine.Debug.Log("popupOpenCallback");
		};
		ParamCollection paramCollection = new ParamCollection(new object[]
		{
			Global.PlayerData.isFirstTimePlayer
		});
		paramCollection.SetParam("carId", this._unlockedCarID);
		instance.OpenNewPopUp(popupID, callback, paramCollection, true, false);
	}

	public void StartClick()
	{
		ChallengeType lastChallengeType = Global.gameData.lastChallengeType;
		if (lastChallengeType == ChallengeType.transporter)
		{
			foreach (AIM_TransporterLocker aim_TransporterLocker in FindObjectsOfType<AIM_TransporterLocker>())
			{
				if (aim_TransporterLocker.challengeInfo == null)
				{
					aim_TransporterLocker.SetupLocker(Global.gameData.seasonChallenge.season.FirstUnlockedChallenge);
				}
			}
		}
	}

	public void CoinfigurePostChallengeTransporter(bool success)
	{
		// Progress beyond a full level as a percentage; e.g. completionPct 1.25 gives 25.
		float f = (GameManager.Instance.playerLevelManager.CurrentLevelProgress.completionPct - 1f) * 100f;
		this.transporterSuccess.Setup(UIBar.Model.STEP, f, 0f, 100f, false, success);
		this.transporterSuccess.gameObject.SetActive(true);
	}

	public void ConfigurePostChallengeSeries(bool success, float score, int stars)
	{
		// Positive scores get one decimal in the translation culture; zero or negative use the
		// default float format.
		if (score > 0f)
		{
			CultureInfo infoWithOverride = TranslationsMgr.Instance.GetInfoWithOverride();
			string arg = score.ToString("#0.0", infoWithOverride);
			this.lbRecord.text = string.Format("{0} {1}", arg, TranslationsMgr.Instance.GetText(GameConstants.Challenges.SCORE_KM));
		}
		else
		{
			this.lbRecord.text = string.Format("{0} {1}", score, TranslationsMgr.Instance.GetText(GameConstants.Challenges.SCORE_KM));
		}
		this.seriePostChallenge.ConfigureSerieChallenge();
	}

	public TransporterSuccess transporterSuccess;

	public TextMeshProUGUI lbRecordTitle;

	public TextMeshProUGUI lbRecord;

	public GameObject victoryIcon;

	public GameObject failIcon;

	public TextMeshProUGUI lbChallengeCompleted;

	public SeriesPostChallenge seriePostChallenge;

	private const string COMPLETED_FORMAT = "{0} {1}";

	private CarID _unlockedCarID;
}
