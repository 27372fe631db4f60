using UnityEngine;

/// <summary>
/// The screens reported to Google's analytics, logged here.
/// </summary>
public class ManagerGoogleUpdated : Singleton<ManagerGoogleUpdated>
{
	public void LogScreen(string screenName)
	{
		Debug.Log("Screen " + screenName);
	}
}
