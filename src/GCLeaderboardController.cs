/*
 * Game Center leaderboard controller whose show steps do nothing; score upload only maps the key
 * "4" to the weekly leaderboard id.
 */
using System;
using UnityEngine;

[Serializable]
public class GCLeaderboardController : AbstractLeaderboardController
{
	public override void ShowLeaderboad(string key)
	{
	}

	public override void PlatformSpecificShowLeaderboards()
	{
	}

	public override void UploadScore(float score, string key)
	{
		if (key == "4")
		{
			key = "YOUR_GAMECENTER_WEEKLY_LEADERBOARD_ID";
		}
	}

	public void UploadScoreSuccessfully(bool success)
	{
	}
}
