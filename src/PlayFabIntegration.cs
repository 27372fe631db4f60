using UnityEngine;

/// <summary>
/// The player events sent to PlayFab; there is no PlayFab here, so each is logged.
/// </summary>
public static class PlayFabIntegration
{
	public static void SendUserEvent(string eventName, object data = null)
	{
		Debug.Log("PlayFab event " + eventName + (data != null ? " " + data : ""));
	}
}
