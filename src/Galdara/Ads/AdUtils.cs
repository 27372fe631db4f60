namespace Galdara.Ads
{
	/// <summary>
	/// Small text helpers for the ad logs.
	/// </summary>
	public static class AdUtils
	{
		/// <summary>
		/// 1 gives "1st", 2 "2nd", 3 "3rd", 11 to 13 and the rest "th".
		/// </summary>
		public static string ConvertToOrdinalSufix(int number)
		{
			if (number % 100 / 10 != 1)
			{
				switch (number % 10)
				{
					case 1: return number + "st";
					case 2: return number + "nd";
					case 3: return number + "rd";
				}
			}
			return number + "th";
		}
	}

	public static class AdsConstants
	{
		/// <summary>
		/// The fewest ad sources the service keeps: one per ad type (banner, interstitial, rewarded).
		/// </summary>
		public const int MIN_AD_SERVICE_GUID_SIZE = 3;
	}
}
