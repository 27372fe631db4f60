/*
 * Signs the player into Game Center through the iOS GameKit plugin. On success it marks the
 * controller connected and keeps the player id, and each Authenticate call restarts the
 * CheckUserAvailable coroutine so only one copy runs.
 */
using SA.iOS.GameKit;
using UnityEngine;

public class GameCenterController : AbstractSocialController
{
	public override void Authenticate()
	{
		base.Authenticate();
		ISN_GKLocalPlayer.Authenticate(result => this.OnAuthenticateResult(result.IsSucceeded));
		base.StopCoroutine("CheckUserAvailable");
		base.StartCoroutine("CheckUserAvailable");
	}

	public override void Init()
	{
	}

	private void OnAuthenticateResult(bool success)
	{
		if (success)
		{
			base.SocialConnected = true;
			this.userID = ISN_GKLocalPlayer.LocalPlayer.PlayerID;
			Debug.Log("ManagerSocial GameCenterController - Connected to GameCenter");
		}
		else
		{
			Debug.Log("ManagerSocial GameCenterController - Connection to GameCenter failed");
		}
	}
}
