using UnityEngine;

/// <summary>
/// The screens reported to analytics: each goes through ManagerAnalytics.
/// </summary>
public class ManagerGoogleUpdated : Singleton<ManagerGoogleUpdated>
{
	public void LogScreen(string screenName)
	{
		ManagerAnalytics.Instance.FireScreenView(screenName);
	}
}
