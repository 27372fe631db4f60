/// <summary>
/// The play session; its currency is read once from the player record and kept until invalidated.
/// </summary>
public class SessionController : Singleton<SessionController>
{
	public class GameSession
	{
		private int? currency;

		public int Currency
		{
			get
			{
				if (currency == null)
					currency = ManagerDAO.Instance.PlayerInfo.totalCurrency;
				return currency.Value;
			}
		}

		public void InvalidateCurrencyCache()
		{
			currency = null;
		}
	}

	public GameSession Session = new GameSession();
}
