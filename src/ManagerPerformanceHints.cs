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
