// Stand-in for the game's player servers, which are not here: a fetch finds no player.
/// <summary>
/// Fetches the signed-in player's saved game from the player servers, numbered from 1; a retry asks
/// the server that answered before (serverRetryAsked). The game runs without a server
/// (GlobalOptions.offline), so no server holds the player and a fetch finds none.
/// </summary>
public class SaveSerializationManager
{
	public static readonly SaveSerializationManager Instance = new SaveSerializationManager();

	public static bool retryGetPlayer;

	public static int serverRetryAsked = -1;

	public DAO GetPlayerItem(int server)
	{
		return null;
	}
}
