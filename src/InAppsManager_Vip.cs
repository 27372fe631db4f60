/// <summary>
/// The VIP cars check, written against another game's player and configuration API (PlayerInfo.CarList,
/// ApplicationConfig, GenericDataManager, ServiceManager). Nothing calls it; it stays out of the build.
/// </summary>
public partial class InAppsManager
{
	public void CheckNonConsumablePurchases(PlayerInfo refPlayerInfo)
	{
		// Does nothing unless the VIP in-app flag is on.
		if (!ApplicationConfig.SHOW_VIP_INAPP)
			return;

		// The car list is stored as it was, before this method changes it.
		GenericDataManager playerInfoStory = new GenericDataManager();
		playerInfoStory.text = refPlayerInfo.CarList;
		playerInfoStory.Save();

		// With the unlock-all command, VIP_CAR1's unlockable items are appended and the method
		// returns early. It skips the purchase check and refPlayerInfo.Save.
		if (ServiceManager.SimulationCommands != null && ServiceManager.SimulationCommands.UnlockAllVipInApps == true)
		{
			foreach (StoreItem item in GetInappByItemID(StoreItem.VIP_CAR1).item.defaultUnlockable.items)
			{
				string value = item.ToString();
				if (!refPlayerInfo.CarList.Contains(value))
				{
					// Entries are comma-separated, and one is added only if the string doesn't
					// already contain it.
					refPlayerInfo.CarList += "," + value;
				}
			}

			GenericDataManager test = new GenericDataManager();
			test.text = refPlayerInfo.CarList;
			test.Save();

			return;
		}

		foreach (InApp inApp in inApps)
		{
			foreach (StoreItem sItem in inApp.item.defaultUnlockable.items)
			{
				if (inApp.item.isVip)
				{
					bool ownsSubscription = persistentData.ownedInappsList.Contains(Constant.Purchases.PAYMENT_INAPP_NEF_SUBSCRIPTION);
					// Owning the subscription adds its id once, in place of each car's own id.
					string value = ownsSubscription ? Constant.Purchases.PAYMENT_INAPP_NEF_SUBSCRIPTION : sItem.ToString();

					if (persistentData.ownedInappsList.Contains(value))
					{
						if (!refPlayerInfo.CarList.Contains(value))
						{
							refPlayerInfo.CarList += "," + value;
						}
					}
				}
			}
		}

		// Saved only on the purchase path; the unlock-all path returned above.
		refPlayerInfo.Save();
	}
}
