/// <summary>
/// Static lookups that turn game identifiers into the values analytics reports expect; it holds no
/// state.
/// </summary>
public static class AnalyticsConversor
{
	/// <summary>
	/// The remove-ads offer and the initial pack share 0.99, so a price alone cannot tell these two
	/// products apart.
	/// </summary>
	private const double REMOVE_ADS_OFFER_PRICE = 0.99;

	private const double INITIAL_PACK_PRICE = 0.99;

	private const double REMOVE_ADS_PRICE = 1.99;

	private const double STARTER_PACK_PRICE = 2.99;

	private const double CASUAL_PACK_PRICE = 4.99;

	private const double PROFESSIONAL_PACK_PRICE = 9.99;

	private const double EXTREME_PACK_PRICE = 19.99;

	private const double ULTIMATE_PACK_PRICE = 49.99;

	private const double EXCLUSIVE_PACK_PRICE = 99.99;

	/// <summary>
	/// Takes meters as a float and returns milestones as a whole int.
	/// </summary>
	public static int ConvertMetersToWELDALORMilestones(float meters)
	{
		return default(int);
	}

	public static CarUnlockedBy_Original ConvertChallengeCarUnlockedFromChallengeRMKtoOriginal(ChallengeID challengeID)
	{
		return default(CarUnlockedBy_Original);
	}

	public static string BlueprintIDToOriginalBlueprint(BlueprintID blueprintID)
	{
		return null;
	}

	public static ChallengeType_Original ChallengeTypeToOriginal(ChallengeType challengeType)
	{
		return default(ChallengeType_Original);
	}

	public static string ChallengeIDToOriginalChallengeID(ChallengeID challengeID)
	{
		return null;
	}

	public static double GetPriceReferenceFromProductID(string productID)
	{
		return default(double);
	}

	public static ManagerAnalytics.Camera_Use GetCameraUseFromCameraView(GameplayCameraView cameraView)
	{
		return default(ManagerAnalytics.Camera_Use);
	}

	public static Rewards_Original GetRewardsOriginal(RewardType rewardType)
	{
		return default(Rewards_Original);
	}

	public static PopupsQuery.PopupType BundleId_To_PopUpID(BundleID bundleID)
	{
		return default(PopupsQuery.PopupType);
	}
}
