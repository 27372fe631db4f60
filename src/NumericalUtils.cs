/// <summary>
/// Number helpers for the UI.
/// </summary>
public static class NumericalUtils
{
	/// <summary>
	/// a / b, or 0 when b is 0.
	/// </summary>
	public static float DivideSafeFloat(float a, float b)
	{
		return b == 0f ? 0f : a / b;
	}
}
