/// <summary>
/// Checks on the two copies that PlayerInfo_DAO keeps of its distance and currency.
/// </summary>
public static class AppUtils
{
	/// <summary>
	/// A float copy holds a real number, not NaN or an infinity.
	/// </summary>
	public static bool Float_IsBlittable(float value)
	{
		return !float.IsNaN(value) && !float.IsInfinity(value);
	}

	/// <summary>
	/// Every int is a usable number.
	/// </summary>
	public static bool Int_IsBlittable(int value)
	{
		return true;
	}
}
