using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the platform sign-in controllers (Google Play, Game Center). A controller asks its
/// platform to sign the user in, then CheckUserAvailable waits for the answer and tells ManagerSocial
/// which state the sign-in ended in.
/// </summary>
public abstract class AbstractSocialController : MonoBehaviour
{
	// Seconds the platform has to answer before the user counts as not signed in.
	private const float AUTHENTICATION_TIME = 5f;

	public string platform;

	public string userID;

	public bool SocialConnected { get; protected set; }

	public ManagerSocial.LoginSocialStatus CurrentAuthenticationState { get; protected set; }

	public virtual void Init()
	{
	}

	public virtual void Authenticate()
	{
		this.CurrentAuthenticationState = ManagerSocial.LoginSocialStatus.not_logged_in;
	}

	private IEnumerator CheckUserAvailable()
	{
		float limit = Time.realtimeSinceStartup + AUTHENTICATION_TIME;
		yield return new WaitUntil(() => this.SocialConnected || Time.realtimeSinceStartup >= limit);
		this.CurrentAuthenticationState = this.SocialConnected ? ManagerSocial.LoginSocialStatus.logged_in : ManagerSocial.LoginSocialStatus.logged_out;
		ManagerSocial.Instance.AuthenticationChecked();
	}
}
