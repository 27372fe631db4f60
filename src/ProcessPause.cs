using System.Collections.Generic;

/// <summary>
/// The scene's pause of the game's process groups: a screen that leaves the main menu for a while
/// requests the menu's group paused, and the menu resumes it on return.
/// </summary>
public class ProcessPause : WELDALOR.SceneSingleton<ProcessPause>
{
	public enum Groups
	{
		MAIN_MENU
	}

	private readonly HashSet<Groups> paused = new HashSet<Groups>();

	public void RequestPause(Groups group)
	{
		paused.Add(group);
	}

	public void Resume(Groups group)
	{
		paused.Remove(group);
	}
}
