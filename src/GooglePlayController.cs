using System;
using UnityEngine;

[Serializable]
public class GooglePlayController : AbstractSocialController
{
	public override void Authenticate()
	{
		base.Authenticate();
		// Stop then start so repeated Authenticate calls never run two CheckUserAvailable
		// coroutines at once.
		base.StopCoroutine("CheckUserAvailable");
		base.StartCoroutine("CheckUserAvailable");
	}

	public override void Init()
	{
		// Platform tag for Google Play; the Game Center controller leaves it unset.
		this.platform = "GPGS";
	}

	private void OnAuthenticateResult(bool success)
	{
		if (success)
		{
			base.SocialConnected = true;
			Debug.Log("ManagerSocial GooglePlayController - Connected to GooglePlay");
		}
		else
		{
			Debug.Log("ManagerSocial GooglePlayController - Connection to GooglePlay failed");
		}
	}
}
