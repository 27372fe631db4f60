using System;
using System.Collections.Generic;
using Firebase.Crashlytics;
using WELDALOR;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.Purchasing;

public partial class InAppsManager : Singleton<InAppsManager>, IStoreListener, IManagerable
{
	public static Action InAppsAreReady;
	public static Action SubscriptionOver;

	// The item, and true for a purchase made now (false for one restored).
	public static Action<StoreItem, bool> PurchaseDone;
	private bool pendingPurchaseDone;
	private StoreItem pendingPurchaseDone_StoreItem;
	private bool pendingPurchaseDone_bool;

	public static Action<bool> RestorePurchaseDone;
	private bool pendingRestorePurchaseDone;
	private bool pendingRestorePurchaseDone_bool;

	public static Action<PurchaseFailureReasonCustom> PurchaseFailed;
	private bool pendingPurchaseFailed;
	private PurchaseFailureReasonCustom pendingPuchaseFailedReason;

	public enum CurrencyType
	{
		currency,
		video,
		vip,
		owned,
	}

	private IStoreController m_StoreController;          // The Unity Purchasing system.
	private IAppleExtensions m_AppleExtensions;
	private IGooglePlayStoreExtensions m_GooglePlayStoreExtensions;

	public Inapps_DAO persistentData;

	/// <summary> The VIP subscription is bought and running: once the store reports it over, the record leaves subscribed. </summary>
	public bool HasPurchasedVipPass
	{
		get
		{
			if (IsReady && persistentData.subscriptionStatus == SubscriptionStatus.subscribed)
			{
				GetSubscriptionInfo(GetInappByItemID(StoreItem.vip_subscription).GetProductId(), out bool owned, out DateTime expireDate);
				if (!owned)
				{
					persistentData.subscriptionStatus = SubscriptionStatus.unsubscribed;
					persistent.SetDataToFileAndCloud();
					SubscriptionOver?.Invoke();
				}
			}
			return persistentData.subscriptionStatus == SubscriptionStatus.subscribed;
		}
	}

	private InApp[] inApps;
	private bool isRestoredPurchase;
	private bool isPaused;

	private bool isProcessingPayment;
	private float paymentCooldownTimer;

	private CustomQueue<Action> actionsOnResume;

	public bool IsReady
	{
		get { return m_StoreController != null && m_AppleExtensions != null; }
	}

	public bool CoppaDependency { get; set; }

	public bool initialized { get; set; }

	public void Restart()
	{
		initialized = false;
		m_StoreController = null;
		Initialize(null);
	}

	public bool CanInitialize()
	{
		return !IsReady;
	}

	public void Initialize(Action onInitialize)
	{
		if (CanInitialize())
		{
			LoadData();
			InitializePurchasing();
		}
		onInitialize?.Invoke();
	}

	public void ApplicationPause()
	{
		Debug.Log("Application paused");
	}

	public void ApplicationResume()
	{
		Debug.Log("Application resumed");
	}

	public void RestorePurchases()
	{
		pendingRestorePurchaseDone_bool = false;

		if (!IsReady)
		{
			return;
		}

		isRestoredPurchase = true;

#if UNITY_IOS

		var appleExtensions = m_AppleExtensions;

		var subscriptionManager = new SubscriptionManager(m_StoreController.products.WithID(Constant.Purchases.PAYMENT_INAPP_NEF_SUBSCRIPTION), null);
		var info = subscriptionManager.getSubscriptionInfo();

		if (info.isAutoRenewing().ToString() == "True")
		{
			if (info.isCancelled().ToString() == "True")
			{
				SystemManager.GetWarningPopup().Show(Localization.GetTranslation("SUBSCRIPTION_INFO"), Localization.GetTranslation("ACTIVATE_YOUR_SUBSCRIPTION"), () =>
				{
					SystemManager.GetDimmerScreen().Hide();
				}, Localization.GetTranslation("ACTIVATE"), () => { SystemManager.GetDimmerScreen().Hide(); }, Localization.GetTranslation("MAYBE_LATER"));
			}
		}
		else
		{
			appleExtensions.RestoreTransactions(OnRestoreTransactions);
		}

#else
        UINavigationManager.Instance.ForceUnstackPopUp<UILoadingProcess>();
        // Google Play hands the owned products back through ProcessPurchase when the store initializes.
        OnRestoreTransactions(true);
#endif
	}

	/// <summary>
	/// without the success or fail, returns with abort (one shot action)
	/// </summary>
	/// <param name="storeItem"></param>
	public void BuyProduct(Placements_Purchase purchase_Placement, StoreItem storeItem)
	{
		if (IsReady)
		{
			try
			{
				IAP_Placement = purchase_Placement;
				IAP_StoreItem = storeItem;
				BuyProductID(GetInappByItemID(storeItem).GetProductId());
			}
			catch (Exception e)
			{
				CrashReportingManager.Log(e);
			}
		}
		else
		{
			LaunchPurchaseFailed(PurchaseFailureReasonCustom.PurchasingNotInitiated);
			LoadData();
			InitializePurchasing();
		}
	}

	private Placements_Purchase IAP_Placement;

	private StoreItem IAP_StoreItem;

	private void LaunchPurchaseFailed(PurchaseFailureReasonCustom reason)
	{
		if (PurchaseFailed != null)
		{
			PurchaseFailed(reason);
		}
		else
		{
			pendingPurchaseFailed = true;
			pendingPuchaseFailedReason = reason;
		}
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		OnPurchaseFailedExceptionHandler(ConvertFailureReason(failureReason), IAP_Placement, IAP_StoreItem);
	}

	public ProductMetadata GetProductMetadata(StoreItem _storeItem)
	{
		return m_StoreController.products.WithID(GetInappByItemID(_storeItem).GetProductId()).metadata;
	}

	//Conversion between the Unity PurchaseFailureReason and our PurchaseFailureReason
	public static PurchaseFailureReasonCustom ConvertFailureReason(PurchaseFailureReason failureReason)
	{
		switch (failureReason)
		{
			case PurchaseFailureReason.DuplicateTransaction:
				return PurchaseFailureReasonCustom.DuplicateTransaction;
			case PurchaseFailureReason.ExistingPurchasePending:
				return PurchaseFailureReasonCustom.ExistingPurchasePending;
			case PurchaseFailureReason.PaymentDeclined:
				return PurchaseFailureReasonCustom.PaymentDeclined;
			case PurchaseFailureReason.ProductUnavailable:
				return PurchaseFailureReasonCustom.ProductUnavailable;
			case PurchaseFailureReason.PurchasingUnavailable:
				return PurchaseFailureReasonCustom.PurchasingUnavailable;
			case PurchaseFailureReason.SignatureInvalid:
				return PurchaseFailureReasonCustom.SignatureInvalid;
			case PurchaseFailureReason.Unknown:
				return PurchaseFailureReasonCustom.Unknown;
			case PurchaseFailureReason.UserCancelled:
				return PurchaseFailureReasonCustom.UserCancelled;
		}
		return PurchaseFailureReasonCustom.Unknown;
	}

	private void OnPurchaseFailedExceptionHandler(PurchaseFailureReasonCustom failureReason, Placements_Purchase purchasePlacement, StoreItem storeItem)
	{
		Debug.Log(failureReason + " - " + storeItem);
		LaunchPurchaseFailed(failureReason);
		TurnOffPaymentProcess();

		if (!(failureReason == PurchaseFailureReasonCustom.UserCancelled
			  || failureReason == PurchaseFailureReasonCustom.ExistingPurchasePending))
		{
			ManagerAnalytics.Instance.FirePurchaseError(failureReason, purchasePlacement, storeItem);
		}
	}

	#region Initialization

	/// <summary>
	/// recover the saved record and the catalogue (the economy's store rows, Resources/InappsQuery.json)
	/// </summary>
	private void LoadData()
	{
		persistent = new Inapps_Persistent();
		if (!persistent.GetDataFromFile())
			persistent.InappsDAO = new Inapps_DAO();
		persistentData = persistent.InappsDAO;

		inappsQuery = new InappsQuery(JsonUtility.FromJson<EconomyData>(Resources.Load<TextAsset>(nameof(InappsQuery)).text));
		inApps = inappsQuery.inapps;
	}

	private void InitializePurchasing()
	{
		if (!CanInitialize())
		{
			return;
		}

		var module = StandardPurchasingModule.Instance();

		var builder = ConfigurationBuilder.Instance(module);
		builder.Configure<IGooglePlayConfiguration>().SetPublicKey(Constant.GPS_PUBLIC_KEY);

		try
		{
			for (int i = 0; i < inApps.Length; i++)
			{
				InApp inApp = inApps[i];
				if (!string.IsNullOrEmpty(inApp.productIdiOS))
					builder.AddProduct(inApp.GetProductId(), inApp.productType, new IDs() { { inApp.productIdiOS, AppleAppStore.Name } });
				else
					builder.AddProduct(inApp.GetProductId(), inApp.productType);
			}
		}
		catch (Exception e)
		{
			CrashReportingManager.Log(e);
		}

		try
		{
			UnityPurchasing.Initialize(this, builder);
		}
		catch (Exception e) { CrashReportingManager.Log(e); }
	}

	#endregion Initialization

	#region Purchasing

	private void BuyProductID(string productId)
	{
		if (IsReady)
		{
			// Buy the consumable product using its general identifier. Expect a response either
			// through ProcessPurchase or OnPurchaseFailed asynchronously.
			isProcessingPayment = true;
			paymentCooldownTimer = paymentCooldown;
			m_StoreController.InitiatePurchase(productId);
		}
	}

	private void ManagePurchasingFailure(PurchaseFailureReasonCustom failureReason)
	{
		OnPurchaseFailedExceptionHandler(failureReason, IAP_Placement, IAP_StoreItem);
	}

	/// <summary>
	/// Triggered when attempting to restore purchases
	/// </summary>
	/// <param name="result"></param>
	private void OnRestoreTransactions(bool result)
	{
		Debug.Log("OnRestoreTransactions " + result);

		if (RestorePurchaseDone != null)
		{
			RestorePurchaseDone(result);
		}
		else
		{
			pendingRestorePurchaseDone = true;
			pendingRestorePurchaseDone_bool = result;
		}
	}

	#endregion Purchasing

	#region IStoreListener

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("InAppsManager: OnInitialized");
		m_StoreController = controller;

		m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
		m_GooglePlayStoreExtensions = extensions.GetExtension<IGooglePlayStoreExtensions>();

		try
		{
			for (int i = 0; i < inApps.Length; i++)
			{
				inApps[i].internetData = GetProductMetadata(inApps[i].item);
				inApps[i].productMetadataAvailable = CheckIfCanGetProductInfo(m_StoreController.products.WithID(inApps[i].GetProductId()));
			}
		}
		catch (Exception e)
		{
			CrashData crashData;
			crashData.reason = "UnityPurchasing " + e.Message;
			crashData.stackTrace = e.StackTrace;
			CrashReportingManager.Log(crashData);
		}
		if (pendingPurchaseDone && PurchaseDone != null)
		{
			pendingPurchaseDone = false;
			PurchaseDone(pendingPurchaseDone_StoreItem, pendingPurchaseDone_bool);
		}
		initialized = true;
		InAppsAreReady?.Invoke();
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("InAppsManager: Billing failed to initialize! " + error.ToString());
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		Debug.Log("InAppsManager: Processing Puchase = " + args.purchasedProduct.definition.id);
		TurnOffPaymentProcess();

		PurchaseProcessingResult processResult = InternalProcessPurchase(args.purchasedProduct);
		if (pendingPurchaseDone && PurchaseDone != null)
		{
			pendingPurchaseDone = false;
			PurchaseDone(pendingPurchaseDone_StoreItem, pendingPurchaseDone_bool);
		}
		return processResult;
	}

	//To know if a product purchased was really valid or not
	private PurchaseProcessingResult InternalProcessPurchase(Product purchasedProduct)
	{
		Debug.Log($"Processing transaction: {purchasedProduct.transactionID}");
		if (purchasedProduct.definition.type == ProductType.Subscription)
		{
			if (CheckIfCanGetProductInfo(purchasedProduct))
			{
				//The product is a subscription AND we can get the info from the store (app's not in background mode)
				bool isPurchaseValid;
				CustomParserReceipt parsedReceipt;
				ValidateProductPurchased(purchasedProduct, out isPurchaseValid, out parsedReceipt);
				persistentData.ownedInappsList.Add(purchasedProduct.definition.id);

				var subscriptionManager = new SubscriptionManager(purchasedProduct, null);
				var info = subscriptionManager.getSubscriptionInfo();

				if (isPurchaseValid && !IsSubscriptionFinished(info))
				{
					//The purchase is valid
					if (PurchaseDone == null)
					{
						pendingPurchaseDone = true;
						pendingPurchaseDone_StoreItem = GetInappByItemID(ItemFromProduct(purchasedProduct)).item;
						pendingPurchaseDone_bool = !isRestoredPurchase;
						GetInappByItemID(pendingPurchaseDone_StoreItem).PurchaseSuccessfullCallback();
					}
					else
					{
						StoreItem storeItem = GetInappByItemID(ItemFromProduct(purchasedProduct)).item;

						InApp purchasedInApp = GetInappByItemID(storeItem);
						purchasedInApp.productMetadataAvailable = CheckIfCanGetProductInfo(purchasedProduct);

						persistentData.OnPurchaseStarted(purchasedInApp.item.ToString(), purchasedProduct.metadata.localizedTitle);

						if (purchasedInApp.productType == ProductType.Consumable && (purchasedInApp as InAppCurrency)?.reward <= 0 &&
							persistentData.ownedInappsList.Contains(persistentData.lastPurchaseStarted_Id))
						{
							LaunchPurchaseFailed(PurchaseFailureReasonCustom.ExistingPurchasePending);
						}
						else
						{
							parsedReceipt.enfStoreItem = (int)storeItem;
							parsedReceipt.ownedInappsList = persistentData.ownedInappsList;

							// BrireVio Backend Notification
							string json = string.Empty;
							string subscriptionJson = string.Empty;
							try
							{
								json = JsonUtility.ToJson(parsedReceipt);
							}
							catch (Exception e)
							{
								CrashReportingManager.Log(e);
							}

							try
							{
								subscriptionJson = JsonUtility.ToJson(info);
							}
							catch (Exception e)
							{
								CrashReportingManager.Log(e);
							}

							if (purchasedProduct.definition.type == ProductType.Subscription)
							{
								SendBreadCrumbSubscription(purchasedProduct, subscriptionManager, subscriptionJson);
							}

							// Revenue notification after validation.
							ManagerAnalytics.Instance.FireRevenue(purchasedProduct.metadata.isoCurrencyCode, purchasedProduct.definition.id, (double)purchasedProduct.metadata.localizedPrice, json, parsedReceipt.payload);

							purchasedInApp.PurchaseSuccessfullCallback();
							PurchaseDone(storeItem, !isRestoredPurchase);

							if (purchasedInApp.item == StoreItem.vip_subscription)
							{
								persistentData.subscriptionStatus = SubscriptionStatus.subscribed;
								persistentData.hasSubscribedAnytime = true;
							}
						}
					}
				}
				else
				{
					//The purchase is invalid
					if (PurchaseDone == null)
					{
						Debug.LogError("No process purchase");
						pendingPurchaseDone = true;
						pendingPurchaseDone_StoreItem = StoreItem.NULL;
						pendingPurchaseDone_bool = !isRestoredPurchase;
					}
					else
					{
						PurchaseDone(GetInappByItemID(ItemFromProduct(purchasedProduct)).item, !isRestoredPurchase);
					}
				}

				UpdateOwnedInappsByRecover();
				isRestoredPurchase = false;
				Debug.Log("InAppsManager: ProcessPurchase (1) PurchaseProcessingResult.Complete");
				return PurchaseProcessingResult.Complete;
			}
			else
			{
				//The product is a subscription but we CANNOT access the info on the store (app's on background mode)
				Debug.Log("InAppsManager: ProcessPurchase (2) PurchaseProcessingResult.Pending");
				return PurchaseProcessingResult.Pending;
			}
		}
		else
		{
			//The product is NOT a subscription: its receipt is validated before it is granted
			bool isReceiptValid;
			CustomParserReceipt validatedReceipt;
			ValidateProductPurchased(purchasedProduct, out isReceiptValid, out validatedReceipt);

			if (!isReceiptValid)
			{
				Debug.Log("InAppsManager: receipt validation failed for " + purchasedProduct.definition.id);
				LaunchPurchaseFailed(PurchaseFailureReasonCustom.SignatureInvalid);
				isRestoredPurchase = false;
				return PurchaseProcessingResult.Complete;
			}

			if (PurchaseDone == null)
			{
				pendingPurchaseDone = true;
				pendingPurchaseDone_StoreItem = GetInappByItemID(ItemFromProduct(purchasedProduct)).item;
				pendingPurchaseDone_bool = !isRestoredPurchase;
				GetInappByItemID(pendingPurchaseDone_StoreItem).PurchaseSuccessfullCallback();
			}
			else if (GetInappByItemID(ItemFromProduct(purchasedProduct)).productType == ProductType.Consumable)
			{
				StoreItem storeItem = GetInappByItemID(ItemFromProduct(purchasedProduct)).item;

				InApp purchasedInApp = GetInappByItemID(storeItem);
				purchasedInApp.productMetadataAvailable = CheckIfCanGetProductInfo(purchasedProduct);

				persistentData.OnPurchaseStarted(purchasedInApp.item.ToString(), purchasedProduct.metadata.localizedTitle);

				if (purchasedInApp.productType == ProductType.Consumable && (purchasedInApp as InAppCurrency)?.reward <= 0 &&
					persistentData.ownedInappsList.Contains(persistentData.lastPurchaseStarted_Id))
				{
					LaunchPurchaseFailed(PurchaseFailureReasonCustom.ExistingPurchasePending);
				}
				else
				{
					// BrireVio Backend Notification
					CustomParserReceipt parsedReceipt = new CustomParserReceipt();
					string json = string.Empty;

					try
					{
						parsedReceipt.ParseReceipt(purchasedProduct.receipt);
						parsedReceipt.enfStoreItem = (int)storeItem;
						parsedReceipt.ownedInappsList = persistentData.ownedInappsList;
						json = JsonUtility.ToJson(parsedReceipt);
					}
					catch (Exception e)
					{
						CrashReportingManager.Log(e);
					}

					// Revenue notification after validation.
					ManagerAnalytics.Instance.FireRevenue(purchasedProduct.metadata.isoCurrencyCode, purchasedProduct.definition.id, (double)purchasedProduct.metadata.localizedPrice, json, parsedReceipt.payload);

					purchasedInApp.PurchaseSuccessfullCallback();
					PurchaseDone(storeItem, !isRestoredPurchase);

					if (purchasedInApp.item == StoreItem.vip_subscription)
					{
						persistentData.subscriptionStatus = SubscriptionStatus.subscribed;
						persistentData.hasSubscribedAnytime = true;
					}
				}
			}
			else
			{
				GetInappByItemID(ItemFromProduct(purchasedProduct)).PurchaseSuccessfullCallback();
				PurchaseDone(GetInappByItemID(ItemFromProduct(purchasedProduct)).item, !isRestoredPurchase);
			}

			UpdateOwnedInappsByRecover();
			isRestoredPurchase = false;
			Debug.Log("InAppsManager: ProcessPurchase (3) PurchaseProcessingResult.Complete");
			return PurchaseProcessingResult.Complete;
		}
	}

	public InApp GetInappByItemID(StoreItem item)
	{
		foreach (InApp inApp in inApps)
		{
			if (inApp.item == item)
			{
				return inApp;
			}
		}
		return null;
	}

	public Product GetSubscriptionProduct()
	{
		foreach (InApp inApp in inApps)
		{
			if (inApp.item == StoreItem.vip_subscription)
			{
				return m_StoreController.products.WithID(inApp.GetProductId());
			}
		}
		return null;
	}

	private bool CheckIfCanGetProductInfo(Product product)
	{
		bool check = false;

		if (!IsReady)
			return false;

		IStoreController storeController = m_StoreController;
		if (storeController == null)
			return false;
		ProductCollection products = storeController.products;
		for (int i = 0; i < products.all.Length; i++)
		{
			Product storeProduct = products.all[i];
			if (storeProduct.hasReceipt
				&& product.definition.type != ProductType.Consumable)
				return true;
		}

		return check;
	}

	// This method checks if a new subscription product's id represents the same subscription
	// on the google developer dashboard as an old subscription product's id.
	[Obsolete("Using alreadyParsedSubscriptionItem instead of that function")]
	private bool CheckIfProductIsAvailableForSubscriptionManager(string receipt)
	{
		var receiptWrapper = (Dictionary<string, object>)MiniJson.JsonDecode(receipt);
		if (!receiptWrapper.ContainsKey("Store") || !receiptWrapper.ContainsKey("Payload"))
		{
			Debug.Log("The product receipt does not contain enough information");
			return false;
		}
		string store = (string)receiptWrapper["Store"];
		string payload = (string)receiptWrapper["Payload"];

		if (payload != null)
		{
			switch (store)
			{
				case GooglePlay.Name:
					{
						var payloadWrapper = (Dictionary<string, object>)MiniJson.JsonDecode(payload);
						if (!payloadWrapper.ContainsKey("json"))
						{
							Debug.Log("The product receipt does not contain enough information, the 'json' field is missing");
							return false;
						}
						var originalJsonPayloadWrapper = (Dictionary<string, object>)MiniJson.JsonDecode((string)payloadWrapper["json"]);
						if (originalJsonPayloadWrapper == null || !originalJsonPayloadWrapper.ContainsKey("developerPayload"))
						{
							Debug.Log("The product receipt does not contain enough information, the 'developerPayload' field is missing");
							return false;
						}
						var developerPayloadJSON = (string)originalJsonPayloadWrapper["developerPayload"];
						var developerPayloadWrapper = (Dictionary<string, object>)MiniJson.JsonDecode(developerPayloadJSON);
						if (developerPayloadWrapper == null || !developerPayloadWrapper.ContainsKey("is_free_trial") || !developerPayloadWrapper.ContainsKey("has_introductory_price_trial"))
						{
							Debug.Log("The product receipt does not contain enough information, the product is not purchased using 1.19 or later");
							return false;
						}
						return true;
					}
				case AppleAppStore.Name:
				case AmazonApps.Name:
				case MacAppStore.Name:
					{
						return true;
					}
				default:
					{
						return false;
					}
			}
		}
		return false;
	}

	#endregion IStoreListener

	private const float paymentCooldown = 30f;

	private void Update()
	{
		CheckPaymentProcess();
		// A failure or a restore that found no listener goes to the listener that comes later.
		if (pendingPurchaseFailed && PurchaseFailed != null)
		{
			pendingPurchaseFailed = false;
			PurchaseFailed(pendingPuchaseFailedReason);
		}
		if (pendingRestorePurchaseDone && RestorePurchaseDone != null)
		{
			pendingRestorePurchaseDone = false;
			RestorePurchaseDone(pendingRestorePurchaseDone_bool);
		}
	}

	private void CheckPaymentProcess()
	{
		if (paymentCooldownTimer >= 0)
		{
			paymentCooldownTimer -= Time.deltaTime;
		}

		if (isProcessingPayment)
		{
			paymentCooldownTimer -= Time.deltaTime;

			if (paymentCooldownTimer <= 0)
			{
				ResetPaymentProcess();
			}
		}
	}

	private void ResetPaymentProcess()
	{
		isProcessingPayment = false;

		LaunchPurchaseFailed(PurchaseFailureReasonCustom.ConnectionError);
		UINavigationManager.Instance.ForceUnstackPopUp<UILoadingProcess>();
	}

	/// <summary>
	/// Apperentiley IAP sometimes starts to purchase a few instants later (arround 50ms) after that BuyProduct it has been called. (There are no availables callbacks for that Android IAP
	/// part, that's why we are using this solutions)
	/// </summary>
	private void TurnOffPaymentProcess()
	{
		isProcessingPayment = false;
	}

	private void SendBreadCrumbSubscription(Product product, SubscriptionManager subscriptionManager, string json)
	{
		try
		{
			string breadCrumbType = product.receipt
									+ "\n" + subscriptionManager.getSubscriptionInfo().isIntroductoryPricePeriod()
									+ "\n" + subscriptionManager.getSubscriptionInfo().getExpireDate()
									+ "\n" + subscriptionManager.getSubscriptionInfo().getFreeTrialPeriod()
									+ "\n" + subscriptionManager.getSubscriptionInfo().getIntroductoryPrice()
									+ "\n" + subscriptionManager.getSubscriptionInfo().getIntroductoryPricePeriod()
									+ "\n" + subscriptionManager.getSubscriptionInfo().getIntroductoryPricePeriodCycles()
									+ "\n" + subscriptionManager.getSubscriptionInfo().getPurchaseDate()
									+ "\n" + subscriptionManager.getSubscriptionInfo().getSkuDetails()
									+ "\n" + subscriptionManager.getSubscriptionInfo().getSubscriptionInfoJsonString()
									+ "\n" + subscriptionManager.getSubscriptionInfo().isAutoRenewing()
									+ "\n" + subscriptionManager.getSubscriptionInfo().isCancelled()
									+ "\n" + subscriptionManager.getSubscriptionInfo().isExpired()
									+ "\n" + subscriptionManager.getSubscriptionInfo().isFreeTrial();

			string consoleLog = "Subscribed before "
								+ persistentData.ownedInappsList.Count
								+ "\n  Is Subscription Valid "
								+ subscriptionManager.getSubscriptionInfo().isSubscribed()
								+ "\n"
								+ json;

			Crashlytics.Log(consoleLog + "\n" + breadCrumbType);
		}
		catch (Exception e)
		{
			CrashReportingManager.Log(e);
		}
	}

	[Serializable]
	public enum Placements_Purchase
	{
		IAP_shop,
		recomended_purchase,
		pause,
		garage,
		scroll_main_menu,
		popup_pasive,
		none,
		workshop,
		null_placement
	}
}
