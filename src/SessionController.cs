/// <summary>
/// The play session; nothing caches its currency (the player record is read each time), so there is
/// nothing for InvalidateCurrencyCache to clear.
/// </summary>
public class SessionController : Singleton<SessionController>
{
	public class GameSession
	{
		public void InvalidateCurrencyCache()
		{
		}
	}

	public GameSession Session = new GameSession();
}
