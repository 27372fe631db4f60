using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store's half of InAppsManager: the catalogue by product id, prices, receipts and what the
/// player owns.
/// </summary>
public partial class InAppsManager
{
	public InappsQuery inappsQuery;

	private Inapps_Persistent persistent;

	public bool IsPurchaseProcessing
	{
		get { return isProcessingPayment; }
	}

	public static InAppsManager GetInstance()
	{
		return Instance;
	}

	public InApp GetInappByProductId(string productId)
	{
		return inApps.First(inApp => inApp.GetProductId() == productId);
	}

	public StoreItem ItemFromProduct(Product product)
	{
		return GetInappByProductId(product.definition.id).item;
	}

	/// <summary>
	/// The store's localized price, or the price shown without internet.
	/// </summary>
	public string GetPriceById(string productId)
	{
		return GetInappByProductId(productId).GetPrice();
	}

	public string GetPriceByIdInDolars(string productId)
	{
		return GetInappByProductId(productId).priceNoInternet;
	}

	public void BuyPack(Placements_Purchase placement, string[] productIds)
	{
		foreach (string productId in productIds)
		{
			BuyProduct(placement, GetInappByProductId(productId).item);
		}
	}

	public void GetSubscriptionInfo(string productId, out bool owned, out DateTime expireDate)
	{
		owned = false;
		expireDate = default(DateTime);
		Product product = IsReady ? m_StoreController.products.WithID(productId) : null;
		if (product != null && product.hasReceipt && product.definition.type == ProductType.Subscription)
		{
			SubscriptionInfo info = new SubscriptionManager(product, null).getSubscriptionInfo();
			owned = !IsSubscriptionFinished(info);
			expireDate = info.getExpireDate();
		}
	}

	private bool IsSubscriptionFinished(SubscriptionInfo info)
	{
		return info.isSubscribed() != Result.True || info.isExpired() == Result.True;
	}

	/// <summary>
	/// A purchase is valid when its receipt comes from a store and names the product's own
	/// transaction.
	/// </summary>
	private void ValidateProductPurchased(Product product, out bool isValid, out CustomParserReceipt receipt)
	{
		receipt = new CustomParserReceipt();
		isValid = product.hasReceipt
			&& receipt.ParseReceipt(product.receipt)
			&& receipt.transactionID == product.transactionID;
	}

	/// <summary>
	/// The products the store holds a receipt for, except consumables, are the owned ones; they are
	/// saved with the subscription record.
	/// </summary>
	private void UpdateOwnedInappsByRecover()
	{
		foreach (Product product in m_StoreController.products.all)
		{
			if (product.hasReceipt && product.definition.type != ProductType.Consumable && !persistentData.ownedInappsList.Contains(product.definition.id))
				persistentData.ownedInappsList.Add(product.definition.id);
		}
		persistent.SetDataToFileAndCloud();
	}

	/// <summary>
	/// An auto-consumable bundle leaves the owned in-apps once granted, so it can be bought again.
	/// </summary>
	public void RemoveNonConsumable(BundleID bundleID)
	{
		persistentData.ownedInappsList.Remove(bundleID.ToString());
		persistent.SetDataToFileAndCloud();
	}
}
