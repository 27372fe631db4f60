// Stand-in for the PlayFab service the game sends its player events to: each event is logged.
using UnityEngine;

public static class PlayFabIntegration
{
	public static void SendUserEvent(string eventName, object data = null)
	{
		Debug.Log("PlayFab event " + eventName + (data != null ? " " + data : ""));
	}
}
