/*
 * Signs the player into Google Play Games; Init tags the platform as "GPGS", and a successful
 * sign-in marks the controller connected and stores the user id.
 */
using System;
using GooglePlayGames;
using UnityEngine;

[Serializable]
public class GooglePlayController : AbstractSocialController
{
	public override void Authenticate()
	{
		base.Authenticate();
		PlayGamesPlatform.Instance.Authenticate(this.OnAuthenticateResult);
		// Stopping before starting leaves a single CheckUserAvailable coroutine even when
		// Authenticate is called again.
		base.StopCoroutine("CheckUserAvailable");
		base.StartCoroutine("CheckUserAvailable");
	}

	public override void Init()
	{
		this.platform = "GPGS";
	}

	private void OnAuthenticateResult(bool success)
	{
		if (success)
		{
			base.SocialConnected = true;
			this.userID = PlayGamesPlatform.Instance.GetUserId();
			Debug.Log("ManagerSocial GooglePlayController - Connected to GooglePlay");
		}
		else
		{
			Debug.Log("ManagerSocial GooglePlayController - Connection to GooglePlay failed");
		}
	}
}
