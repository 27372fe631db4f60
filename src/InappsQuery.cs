using System;
using UnityEngine;

/// <summary>
/// Builds store items, their order and recommendations from the arrays below.
/// </summary>
[Serializable]
public class InappsQuery
{
    private IapIF[] iapIF;
    private StoreOrderIF[] storeOrderIF;
    private VanityIF[] vanityIF;
    private IapRecommendationIF[] iapRecommendationIF;
    private StarterPackIF[] starterPackIFs;
    private SubscriptionIF[] subscriptionIF;
    /// <summary>
    /// Has a private setter, so only this class can replace the item list.
    /// </summary>
    public InApp[] inapps { get; private set; }
    public Vanity vanity;
    public IAPRecommendation[] iapRecommendations;
    public StoreOrder[] storeOrder;

    private void CreateInappsItems() { }

    private void SetupStoreItemsOrder() { }

    private void SetupRecommendationItems() { }

    /// <summary>
    /// currencyNeeded is a float amount of currency.
    /// </summary>
    public InAppCurrency[] GetRecommendedPurchases(float currencyNeeded) { return null; }

    /// <summary>
    /// Looks up a store item by its position in the store order.
    /// </summary>
    public StoreItem GetStoreItemByOrder(int position) { return default; }

    public int GetStoreItemNaturalPosition(StoreItem item) { return default; }

    public InAppStarterPack GetStarterPack() { return null; }

    public InAppNoAds GetNoAds() { return null; }

    public Vanity GetVanity() { return null; }
}
