using System;
using UnityEngine.Purchasing;

/// <summary>
/// Abstract base class, and each subclass overrides the purchase success callback.
/// </summary>
[Serializable]
public abstract class InApp
{
    public StoreItem item;
    /// <summary>
    /// Keeps separate product ids for each store platform.
    /// </summary>
    public string productIdAndroid;
    public string productIdiOS;
    /// <summary>
    /// Price text to show when the store cannot be reached.
    /// </summary>
    public string priceNoInternet;
    /// <summary>
    /// ProductMetadata from Unity IAP holds the price and details from the store.
    /// </summary>
    public ProductMetadata internetData;
    public ProductType productType;

    public string GetPrice() { return null; }

    public void DoPurchase(InAppsManager.Placements_Purchase placement_Purchase) { }

    public virtual void PurchaseSuccessfullCallback() { }

    public string GetProductId() { return null; }
}
