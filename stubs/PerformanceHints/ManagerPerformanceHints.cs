// Stand-in for the device performance hint service (the game asks the device for more performance before driving):
// there is no device to hint here, so each hint is logged.
using UnityEngine;

/// <summary>
/// Hints to the device about the performance the game is about to need; there is no device hint
/// here, so each is logged.
/// </summary>
public class ManagerPerformanceHints : Singleton<ManagerPerformanceHints>
{
	public void SuggestHighPerformance()
	{
		Debug.Log("Performance hint: high");
	}
}
