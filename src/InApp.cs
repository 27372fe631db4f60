/*
 * Base for store products. It holds the item, per-platform product ids, an offline price and store
 * metadata, and forwards purchases to InAppsManager. Subclasses grant rewards by overriding
 * PurchaseSuccessfullCallback, which does nothing here.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public abstract class InApp
{
    public StoreItem item;
    public string productIdAndroid;
    public string productIdiOS;
    public string priceNoInternet;
    public ProductMetadata internetData;
    public ProductType productType;
    public bool productMetadataAvailable;

    public string GetPrice()
    {
        // The store's localized price is used only when metadata with a non-empty price string is
        // present; otherwise the fixed offline text is shown.
        if (internetData != null && !string.IsNullOrEmpty(internetData.localizedPriceString))
            return internetData.localizedPriceString;
        return priceNoInternet;
    }

    public void DoPurchase(InAppsManager.Placements_Purchase placement_Purchase)
    {
        InAppsManager.Instance.BuyProduct(placement_Purchase, item);
    }

    public virtual void PurchaseSuccessfullCallback() { }

    public string GetProductId()
    {
        // Every platform other than iPhone, the editor included, gets the Android id.
        return Application.platform == RuntimePlatform.IPhonePlayer ? productIdiOS : productIdAndroid;
    }
}
