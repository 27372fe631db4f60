/// <summary>
/// Spends the player's currency (papirines) on a car: the car's price is taken from the player
/// record when the player holds enough of it.
/// </summary>
public class PAManager : Singleton<PAManager>
{
	public bool CanSpendMmcAnimation(CarPrice carPrice)
	{
		PlayerInfo_DAO playerInfo = ManagerDAO.Instance.PlayerInfo;
		int price = carPrice.GetCurrencyToUnlock();
		if (playerInfo.totalCurrency < price)
			return false;

		playerInfo.totalCurrency -= price;
		ManagerDAO.Instance.SavePlayerInfo();
		return true;
	}
}
