/// <summary>
/// Translates the game's own enums and measurements into the values that analytics events report.
/// Challenge, camera, reward and bundle enums are mapped to their analytics counterparts, distances
/// become whole-kilometre counts, and store product ids are turned into fixed reference prices.
/// Every method is static and keeps no state, so calls can be made in any order.
/// </summary>
public static class AnalyticsConversor
{
	private const double REMOVE_ADS_OFFER_PRICE = 0.99;

	private const double INITIAL_PACK_PRICE = 0.99;

	private const double REMOVE_ADS_PRICE = 1.99;

	private const double STARTER_PACK_PRICE = 2.99;

	private const double CASUAL_PACK_PRICE = 4.99;

	private const double PROFESSIONAL_PACK_PRICE = 9.99;

	private const double EXTREME_PACK_PRICE = 19.99;

	private const double ULTIMATE_PACK_PRICE = 49.99;

	private const double EXCLUSIVE_PACK_PRICE = 99.99;

	public static int ConvertMetersToWELDALORMilestones(float meters)
	{
		// The cast truncates toward zero, so 2500 m gives 2 and 999 m gives 0.
		return (int)(meters / 1000f);
	}

	public static CarUnlockedBy_Original ConvertChallengeCarUnlockedFromChallengeRMKtoOriginal(ChallengeID challengeID)
	{
		// The mapping uses the enum's name, and the prefix tests are case-sensitive, so a name
		// that starts with "Trial" falls to challenges_DEFAULT.
		string id = challengeID.ToString();
		if (id.StartsWith("trial"))
			return CarUnlockedBy_Original.challenges_Trial;
		if (id.StartsWith("destruction"))
			return CarUnlockedBy_Original.challenges_Crashable;
		return CarUnlockedBy_Original.challenges_DEFAULT;
	}

	public static string BlueprintIDToOriginalBlueprint(BlueprintID blueprintID)
	{
		// Returns the enum's name; a numeric value with no defined name comes back as its number
		// in text.
		return blueprintID.ToString();
	}

	public static ChallengeType_Original ChallengeTypeToOriginal(ChallengeType challengeType)
	{
		switch (challengeType)
		{
			case ChallengeType.radar:
				return ChallengeType_Original.Radar;
			case ChallengeType.destruction:
				return ChallengeType_Original.Crashable;
			// Every type other than radar and destruction is reported as Trial.
			default:
				return ChallengeType_Original.Trial;
		}
	}

	public static string ChallengeIDToOriginalChallengeID(ChallengeID challengeID)
	{
		return challengeID.ToString();
	}

	/// <summary>
	/// The reference price of a product id (its store item's name, after any dotted prefix), 0 for none.
	/// </summary>
	public static double GetPriceReferenceFromProductID(string productID)
	{
		StoreItem item;
		// Only the text after the last dot is parsed, so an id ending in ".bigpack" gives 19.99.
		// With no dot, LastIndexOf returns -1 and the whole id is parsed. Matching is
		// case-sensitive, and a null productID throws here.
		if (!System.Enum.TryParse(productID.Substring(productID.LastIndexOf('.') + 1), out item))
			return 0;
		switch (item)
		{
			case StoreItem.remove_ads_offer: return REMOVE_ADS_OFFER_PRICE;
			case StoreItem.minipack: return INITIAL_PACK_PRICE;
			case StoreItem.remove_ads: return REMOVE_ADS_PRICE;
			case StoreItem.starter_pack: return STARTER_PACK_PRICE;
			case StoreItem.smallpack: return CASUAL_PACK_PRICE;
			case StoreItem.mediumpack: return PROFESSIONAL_PACK_PRICE;
			case StoreItem.bigpack: return EXTREME_PACK_PRICE;
			case StoreItem.megapack: return ULTIMATE_PACK_PRICE;
			case StoreItem.supermegapack: return EXCLUSIVE_PACK_PRICE;
			default: return 0;
		}
	}

	public static ManagerAnalytics.Camera_Use GetCameraUseFromCameraView(GameplayCameraView cameraView)
	{
		switch (cameraView)
		{
			case GameplayCameraView.LeftFrontWheelCamera:
				return ManagerAnalytics.Camera_Use.wheel;
			case GameplayCameraView.HoodCamera:
				return ManagerAnalytics.Camera_Use.hood;
			case GameplayCameraView.InteriorCamera:
				return ManagerAnalytics.Camera_Use.interior;
			default:
				// Any view other than the three named above is reported as exterior.
				return ManagerAnalytics.Camera_Use.exterior;
		}
	}

	public static Rewards_Original GetRewardsOriginal(RewardType rewardType)
	{
		switch (rewardType)
		{
			case RewardType.time:
				return Rewards_Original.hourly;
			case RewardType.distance:
				return Rewards_Original.km;
			default:
				// Any reward type other than time and distance is reported as daily.
				return Rewards_Original.daily;
		}
	}

	/// <summary>
	/// A bundle's pop-up is the one of the same name; the starter packs show the starter pack's.
	/// </summary>
	public static PopupsQuery.PopupType BundleId_To_PopUpID(BundleID bundleID)
	{
		// Both starter-pack ids are mapped explicitly, because their names differ from the
		// pop-up's starter_pack name.
		if (bundleID == BundleID.STARTER_PACK || bundleID == BundleID.STARTER_PACK_OFFER)
			return PopupsQuery.PopupType.starter_pack;
		PopupsQuery.PopupType popupType;
		// Other ids match only by exact, case-sensitive name. A bundle with no pop-up of that name
		// gives none.
		return System.Enum.TryParse(bundleID.ToString(), out popupType) ? popupType : PopupsQuery.PopupType.none;
	}
}
