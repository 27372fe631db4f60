/*
 * Shows a platform leaderboard in two steps: a subclass first records which board to show, then
 * the shared base shows it at once if the user is signed in, or hooks the showing onto the sign-in
 * event and starts a login. A lock flag turns away calls that arrive while one is being set up.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class AbstractLeaderboardController
{
	public abstract void UploadScore(float score, string key);

	public abstract void PlatformSpecificShowLeaderboards();

	public virtual void ShowLeaderboards(Leaderboard.LeaderboardPlacement placement, string key = "1")
	{
		if (this.locked)
		{
			return;
		}
		this.showPlacement = placement;
		this.locked = true;
		// Key "1" is the generic id that platform controllers map to their own leaderboard id; a
		// challenge's leaderboard comes with its own key.
		this.ShowLeaderboad(key);
		// Must follow ShowLeaderboad, because the platform call made here reads the id that step
		// stored.
		this.CloudChecked();
	}

	public abstract void ShowLeaderboad(string key);

	private void CloudChecked()
	{
		if (ManagerSocial.Instance.IsUserAuthenticated())
		{
			this.PlatformSpecificShowLeaderboards();
		}
		else
		{
			ManagerSocial.OnUserAuthenticated = (Action)Delegate.Combine(ManagerSocial.OnUserAuthenticated, new Action(this.PlatformSpecificShowLeaderboards));
			ManagerSocial.Instance.Login();
		}
		this.locked = false;
	}

	private void UnlockExecution()
	{
		this.locked = false;
	}

	private void SendMetrics()
	{
		switch (this.showPlacement)
		{
		case Leaderboard.LeaderboardPlacement.PODIUM:
			Debug.Log("Podium Placement - Uploading Score");
			break;
		case Leaderboard.LeaderboardPlacement.MENUS:
			Debug.Log("Menus Placement - Uploading Score");
			break;
		}
	}

	private bool locked;

	private Leaderboard.LeaderboardPlacement showPlacement;
}
