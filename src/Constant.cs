/// <summary>
/// The Google Play licence key that the store checks receipts against is not part of the scripts;
/// none is made here.
/// </summary>
public static class Constant
{
	public const string GPS_PUBLIC_KEY = "";
}
