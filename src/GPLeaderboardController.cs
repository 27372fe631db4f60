/*
 * Shows and reports Google Play Games leaderboards, translating the generic keys into configured
 * leaderboard ids.
 */
using System;
using GooglePlayGames;
using UnityEngine;

[Serializable]
public class GPLeaderboardController : AbstractLeaderboardController
{
	public override void ShowLeaderboad(string key)
	{
		// Keys "1" and "3" become the best-score and weekly ids; any other key, such as a
		// challenge's, is stored as given for PlatformSpecificShowLeaderboards to open.
		if (key == "1")
		{
			key = "YOUR_GOOGLE_PLAY_BEST_SCORE_LEADERBOARD_ID";
		}
		else if (key == "3")
		{
			key = "YOUR_GOOGLE_PLAY_WEEKLY_LEADERBOARD_ID";
		}
		this.leaderboardID = key;
	}

	public override void PlatformSpecificShowLeaderboards()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI(this.leaderboardID);
	}

	private string leaderboardID;

	public override void UploadScore(float score, string key)
	{
		if (key == "4")
		{
			key = "YOUR_GOOGLE_PLAY_WEEKLY_LEADERBOARD_ID";
		}
		PlayGamesPlatform.Instance.ReportScore((long)score, key, this.UploadScoreSuccessfully);
	}

	public void UploadScoreSuccessfully(bool success)
	{
		Debug.Log("GPLeaderboardController - score uploaded: " + success);
	}
}
