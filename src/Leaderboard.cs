/// <summary>
/// The leaderboards' side of the game: the places a leaderboard is shown from.
/// </summary>
public class Leaderboard
{
	public enum LeaderboardPlacement
	{
		PODIUM,
		MENUS,
		specialChallenge,
		speedTrap
	}
}
