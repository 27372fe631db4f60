/// <summary>
/// The game's content downloads. tryToUnlockCar marks a car waiting for a download to be unlocked.
/// </summary>
public class GameDownloadManager : Singleton<GameDownloadManager>
{
	public bool tryToUnlockCar;
}
