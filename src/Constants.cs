public static class Constants
{
	/// <summary>Meters in a kilometre.</summary>
	public const int KM_CONVERSION = 1000;
}
