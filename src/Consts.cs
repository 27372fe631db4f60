public static class Consts
{
	public const string EVENT_DRIVE_IT_FROM_GARAGE = "drive_it_from_garage";
}
