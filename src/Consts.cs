public static class Consts
{
	public const string EVENT_DRIVE_IT_FROM_GARAGE = "drive_it_from_garage";
	/// <summary>
	/// The player's level is the cars unlocked; past this one a bundle buyer counts as monetized.
	/// </summary>
	public const int MONETIZATION_LEVEL = 1;
}
