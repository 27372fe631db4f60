using System;

/// <summary>
/// The main menu's navigation requests, raised by the buttons that leave it.
/// </summary>
public static class UIMainMenuEvents
{
	public static event Action GoToMoreGames;

	public static void OnGoToMoreGames()
	{
		GoToMoreGames?.Invoke();
	}
}
