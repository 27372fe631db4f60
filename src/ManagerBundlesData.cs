using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManagerBundlesData : WELDALOR.Singleton<ManagerBundlesData>, IManagerable
{
	#region Event Declarations
	public static event Action<BundleID> OnBundlePurchased;
	#endregion

	#region IManagerable Methods
	public void Restart()
	{
		//not used
	}

	public bool CanInitialize()
	{
		return true;
	}

	public void Initialize(Action onInitialize)
	{
		StaticCache.NonDestroyableCanvasGroup.alpha = 0.01f;

		// Coppa dependencies
		CoppaDependency = false;
#if UNITY_IOS
	bool missingStore = false;
	if (InAppPurchases.StoreType != StoreType.Apple) {
		missingStore = true;
	}

	if (missingStore) {
		CoppaDependency = true;
	}
#endif

		if (initialized) return;

		if (bunldesInfoList != null)
			foreach (BundlesInfo bundle in bunldesInfoList)
				bundle.GetCarBundle();

		initialized = true;

		if (onInitialize != null) onInitialize();
	}

	public BundlesInfo GetBundleInfo(BundleID bundleID)
	{
		if (CoppaDependency)
		{
			return null;
		}

		BundlesInfo result = null;

		if (bunldesInfoList != null)
		{
			for (int i = 0; i < bunldesInfoList.Count; i++)
			{
				if (bunldesInfoList[i].bundleID == bundleID)
				{
					result = bunldesInfoList[i];
					break;
				}
			}
		}

		return result;
	}

	public bool PurchaseBundle(BundleID bundleToPurchase)
	{
		if (CoppaDependency)
		{
			return false;
		}

		BundlesInfo bundleInfo = GetBundleInfo(bundleToPurchase);

		if (bundleInfo != null && !bundleInfo.isOwned)
		{
			if (bundleToPurchase == BundleID.Bundle_Interactables)
				SaveGame.GetInteractableAvailability(InteractableID.CryptographerMonitor, true);
			if (bundleToPurchase == BundleID.Bundle_Interactables_2)
				SaveGame.GetInteractableAvailability(InteractableID.BusinessMonitor, true);
			if (bundleToPurchase == BundleID.Bundle_Interactables_3)
				SaveGame.GetInteractableAvailability(InteractableID.AbandonedMonitor, true);
			if (bundleToPurchase == BundleID.Bundle_Premium)
				SaveGame.premiumMode = true;

			bundleInfo.isOwned = true;

			if (BundleID.Bundle_Interactables == bundleToPurchase)
			{
				InteractionSystem.Instance.PurchasedInteractableBundle(InteractableID.CryptographerMonitor);
			}

			if (BundleID.Bundle_Interactables_2 == bundleToPurchase)
			{
				InteractionSystem.Instance.PurchasedInteractableBundle(InteractableID.BusinessMonitor);
			}

			if (BundleID.Bundle_Interactables_3 == bundleToPurchase)
			{
				InteractionSystem.Instance.PurchasedInteractableBundle(InteractableID.AbandonedMonitor);
			}

			bool subscribed = false;
			if (bundleInfo.autoConsumable)
			{
				InAppsManager.Instance.RemoveNonConsumable(bundleToPurchase);
				subscribed = true;
			}


			SaveGame.SaveGlobalData();
			bool monetized = ManagerCarInfo.Instance.GetNumOfCarsUnlockeds() > Consts.MONETIZATION_LEVEL;
			if (ManagerAnalytics.Instance != null) ManagerAnalytics.Instance.FireBundleBought(bundleToPurchase, subscribed, monetized);

			if (OnBundlePurchased != null)
			{
				if (SceneManager.GetSceneByName("Garage").isLoaded)
				{
					OnBundlePurchased(bundleToPurchase);
				}
				else
				{
					pendingOnBundlePurchasedArg = bundleToPurchase;
					pendingOnBundlePurchased = true;
				}
			}

			return true;
		}
		else
		{
			return false;
		}
	}

	public int GetNumOfBundlesOwned()
	{
		if (CoppaDependency)
		{
			return 0;
		}

		int bundlesOwnedCount = 0;
		foreach (BundlesInfo bundle in bunldesInfoList)
			if (bundle.isOwned)
				bundlesOwnedCount++;
		return bundlesOwnedCount;
	}

	private void Update()
	{
		if (paused)
			return;

		if (pendingOnBundlePurchased && SceneManager.GetSceneByName("Garage").isLoaded)
		{
			pendingOnBundlePurchased = false;
			OnBundlePurchased(pendingOnBundlePurchasedArg);
		}
	}

	public void ApplicationPause()
	{
		paused = true;
	}

	public void ApplicationResume()
	{
		paused = false;
	}
	#endregion

	#region Public Declarations
	public bool CoppaDependency
	{
		get;
		set;
	}
	#endregion

	#region Public Variables
	public List<BundlesInfo> bunldesInfoList;
	#endregion

	#region Private Variables
	[NonSerialized] private bool paused = false;
	private bool pendingOnBundlePurchased = false;
	private BundleID pendingOnBundlePurchasedArg;
	private BundleQuery bundleQuery;
	#endregion

	#region Properties
	public bool initialized
	{
		get;
		set;
	}

	/// <summary>
	/// The car bundles (Resources/BundleQuery.json), read on first use.
	/// </summary>
	public CarBundle[] Bundles
	{
		get { return BundleTable.carBundles; }
	}

	public BundleQuery BundleTable
	{
		get
		{
			if (bundleQuery == null)
				bundleQuery = JsonUtility.FromJson<BundleQuery>(Resources.Load<TextAsset>(nameof(BundleQuery)).text);
			return bundleQuery;
		}
	}
	#endregion
}
