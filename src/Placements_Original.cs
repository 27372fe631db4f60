/// <summary>
/// Placement names; the values differ from PopupsQuery.Placements, where pause is 4.
/// </summary>
public enum Placements_Original
{
	pause = 0,
	main_menu = 1,
	workshop = 2,
	IAP_shop = 3,
	currency_home = 4,
	daily_reward = 5,
}
