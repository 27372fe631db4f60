/*
 * Picks the sign-in and leaderboard controllers for the running platform and routes login, status
 * checks and leaderboard display through them. Init must run first; until then, and on platforms
 * it doesn't support, the controllers stay null, and every query answers false or "null". Login is
 * attempted when loading completes and again each time the internet comes back. Sign-in results
 * reach listeners through the static OnUserAuthenticated and OnUserAuthenticationFailed events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ManagerSocial : Singleton<ManagerSocial>
{
	private AbstractSocialController socialController;

	private AbstractLeaderboardController leaderboardController;

	private const string PLAYER_LOGED_ANYTIME = "PlayerLogedAnytime";

	public static Action OnUserAuthenticated;

	public static Action OnUserAuthenticationFailed;

	private bool gameLoaded;

	public bool initted { get; private set; }

	private void OnEnable()
	{
		Managers.OnLoadComplete = (Action)Delegate.Combine(Managers.OnLoadComplete, new Action(this.LoginAfterLoadComplete));
		TimeManager.OnInternetStateChanged = (Action<bool>)Delegate.Combine(TimeManager.OnInternetStateChanged, new Action<bool>(this.InternetStateChanged));
	}

	private void OnDisable()
	{
		// Removing a newly built delegate works because delegates compare equal by target and
		// method, so this undoes the handlers added in OnEnable.
		Managers.OnLoadComplete = (Action)Delegate.Remove(Managers.OnLoadComplete, new Action(this.LoginAfterLoadComplete));
		TimeManager.OnInternetStateChanged = (Action<bool>)Delegate.Remove(TimeManager.OnInternetStateChanged, new Action<bool>(this.InternetStateChanged));
	}

	public void Init()
	{
		Debug.Log("ManagerSocial - ManagerSocial Initializing Started");
		if (Application.platform == RuntimePlatform.Android)
		{
			this.socialController = base.gameObject.AddComponent<GooglePlayController>();
			this.leaderboardController = new GPLeaderboardController();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			this.socialController = base.gameObject.AddComponent<GameCenterController>();
			this.leaderboardController = new GCLeaderboardController();
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			this.socialController = base.gameObject.AddComponent<GooglePlayController>();
			this.leaderboardController = new GPLeaderboardController();
		}
		else
		{
			// On other platforms leaderboardController is also left unset, so both Load overloads
			// do nothing.
			this.socialController = null;
		}
		if (this.socialController == null)
		{
			Debug.Log("ManagerSocial Doesn't support Social Platform");
		}
		else
		{
			this.socialController.Init();
		}
		this.initted = true;
	}

	private void InternetStateChanged(bool state)
	{
		if (state)
		{
			this.LoginAfterLoadComplete();
		}
	}

	public bool IsUserAuthenticated()
	{
		return this.socialController != null && this.socialController.SocialConnected;
	}

	public void LoginAfterLoadComplete()
	{
		this.Login();
	}

	public void Login()
	{
		if (this.socialController != null)
		{
			this.socialController.Authenticate();
		}
	}

	private void OnUserLoggedSuccess()
	{
		this.CheckLogInStatus();
		// Runs after CheckLogInStatus, so listeners fire once the status has been handled; one
		// such listener is a leaderboard show queued by CloudChecked.
		Action onUserAuthenticated = ManagerSocial.OnUserAuthenticated;
		if (onUserAuthenticated != null)
		{
			onUserAuthenticated();
		}
	}

	private void OnUserLoggedFailed()
	{
		Action onUserAuthenticationFailed = ManagerSocial.OnUserAuthenticationFailed;
		if (onUserAuthenticationFailed != null)
		{
			onUserAuthenticationFailed();
		}
	}

	/// <summary>
	/// Shows the leaderboard of a placement on the platform's leaderboards (none without a platform).
	/// </summary>
	public void Load(Leaderboard.LeaderboardPlacement placement)
	{
		this.leaderboardController?.ShowLeaderboards(placement);
	}

	/// <summary>
	/// Shows a challenge's own leaderboard (GPGSIds.leaderboard_&lt;challenge&gt;; with none, the
	/// platform's list of leaderboards).
	/// </summary>
	public void Load(ChallengeInfo challenge)
	{
		// Reflection reads the static field named leaderboard_ plus the challenge name, so
		// "Desert" gives leaderboard_Desert. An unknown name yields a null key.
		this.leaderboardController?.ShowLeaderboards(Leaderboard.LeaderboardPlacement.MENUS, (string)typeof(GPGSIds).GetField("leaderboard_" + challenge.challengeName)?.GetValue(null));
	}

	public string GetUserID()
	{
		if (this.socialController == null)
		{
			// Without a controller the literal string "null" is returned, not a null reference.
			return "null";
		}
		return this.socialController.userID;
	}

	private void CheckLogInStatus()
	{
		// The first call after loading sorts the state into success, not-logged-in or failed
		// handling. Later calls only raise the failure event, and only for logged_out.
		if (!this.gameLoaded)
		{
			this.gameLoaded = true;
			if (this.IsLoggedInSocial(ManagerSocial.LoginSocialStatus.logged_in))
			{
				this.LoginSucces();
			}
			else if (this.IsLoggedInSocial(ManagerSocial.LoginSocialStatus.not_logged_in))
			{
				this.LoginNotLogged();
			}
			else if (this.IsLoggedInSocial(ManagerSocial.LoginSocialStatus.logged_out))
			{
				this.LoginFailed();
			}
		}
		else if (this.IsLoggedInSocial(ManagerSocial.LoginSocialStatus.logged_out))
		{
			this.OnUserLoggedFailed();
		}
	}

	public bool IsLoggedInSocial(ManagerSocial.LoginSocialStatus state)
	{
		// A missing controller gives false for every state, including default_value.
		return this.socialController != null && this.socialController.CurrentAuthenticationState == state;
	}

	public enum LoginSocialStatus
	{
		default_value,
		not_logged_in,
		logged_in,
		logged_out,
		logged_in_recurring
	}
}
