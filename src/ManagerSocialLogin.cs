using UnityEngine;

/// <summary>
/// The other half of ManagerSocial: where a sign-in check ends, and the status the player record
/// keeps from the first check.
/// </summary>
public partial class ManagerSocial
{
	/// <summary>
	/// Called by the social controller once its platform has answered (or failed to in time).
	/// </summary>
	public void AuthenticationChecked()
	{
		if (this.IsUserAuthenticated())
		{
			this.OnUserLoggedSuccess();
		}
		else
		{
			this.CheckLogInStatus();
		}
	}

	private void LoginSucces()
	{
		this.SetLogStatus((PlayerPrefs.GetInt(PLAYER_LOGED_ANYTIME, 0) == 1) ? ManagerSocial.LoginSocialStatus.logged_in_recurring : ManagerSocial.LoginSocialStatus.logged_in);
		PlayerPrefs.SetInt(PLAYER_LOGED_ANYTIME, 1);
	}

	private void LoginNotLogged()
	{
		this.SetLogStatus(ManagerSocial.LoginSocialStatus.not_logged_in);
	}

	private void LoginFailed()
	{
		this.SetLogStatus(ManagerSocial.LoginSocialStatus.logged_out);
		this.OnUserLoggedFailed();
	}

	private void SetLogStatus(ManagerSocial.LoginSocialStatus status)
	{
		ManagerDAO.Instance.PlayerInfo.logStatus = status;
		ManagerDAO.Instance.SavePlayerInfo();
	}
}
