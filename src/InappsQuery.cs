/*
 * Turns the economy data's purchase tables into runtime objects: one InApp per iap row, the store
 * display order, currency-need recommendations and the vanity paint price. The constructor copies
 * the raw row arrays and then builds items, order and recommendations in that sequence. After
 * construction the public methods are lookups over the built arrays. An item, product type or car
 * name that fails to parse makes Enum.Parse throw, so construction fails.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public class InappsQuery
{
    private IapIF[] iapIF;
    private StoreOrderIF[] storeOrderIF;
    private VanityIF[] vanityIF;
    private IapRecommendationIF[] iapRecommendationIF;
    private StarterPackIF[] starterPackIFs;
    private SubscriptionIF[] subscriptionIF;
    public InApp[] inapps { get; private set; }
    public Vanity vanity;
    public IAPRecommendation[] iapRecommendations;
    public StoreOrder[] storeOrder;

    public InappsQuery(EconomyData economy)
    {
        iapIF = economy.iap;
        storeOrderIF = economy.shop_order;
        vanityIF = economy.vanity;
        iapRecommendationIF = economy.iap_recommendation;
        starterPackIFs = economy.starter_pack;
        subscriptionIF = economy.subscription;
        // CreateInappsItems needs starterPackIFs to be assigned already, because every starter
        // item reads the first starter_pack row.
        CreateInappsItems();
        SetupStoreItemsOrder();
        SetupRecommendationItems();
        // Only the first vanity row is used; with no rows, vanity keeps its default value.
        if (vanityIF != null && vanityIF.Length > 0)
            vanity = new Vanity { paint_price = vanityIF[0].paint_price };
    }

    private void CreateInappsItems()
    {
        inapps = new InApp[iapIF.Length];
        for (int i = 0; i < iapIF.Length; i++)
        {
            IapIF row = iapIF[i];
            StoreItem item = (StoreItem)Enum.Parse(typeof(StoreItem), row.item);
            InApp inApp;
            // The item decides the subclass: both remove-ads items become InAppNoAds, both starter
            // items become starter packs, and every other item becomes a currency pack paying
            // row.currency.
            if (item == StoreItem.remove_ads || item == StoreItem.remove_ads_offer)
                inApp = new InAppNoAds();
            else if (item == StoreItem.starter_pack || item == StoreItem.starter_no_discount)
                inApp = CreateStarterPack();
            else
                inApp = new InAppCurrency(row.currency);
            inApp.item = item;
            inApp.productIdAndroid = row.product_id_android;
            inApp.productIdiOS = row.product_id_ios;
            inApp.priceNoInternet = row.price_no_internet;
            // The product type is parsed case-insensitively, unlike the item name above.
            inApp.productType = (ProductType)Enum.Parse(typeof(ProductType), row.product_type, true);
            inapps[i] = inApp;
        }
    }

    /// <summary>
    /// The starter pack's items come as type and value pairs: "currency" and an amount, "car" and a car id.
    /// </summary>
    private InAppStarterPack CreateStarterPack()
    {
        InAppStarterPack pack = new InAppStarterPack();
        // Always the first row, so both starter items get the same timer, currency and car; an
        // empty table throws IndexOutOfRangeException.
        StarterPackIF row = starterPackIFs[0];
        pack.timer = row.timer;
        // Types other than "currency" and "car" are ignored, and if both pairs name the same type,
        // the second wins. For example, the pair ("currency", "500") sets currency to 500.
        foreach (string[] pair in new[] { new[] { row.item_1_type, row.item_1_value }, new[] { row.item_2_type, row.item_2_value } })
        {
            if (pair[0] == "currency")
                pack.currency = int.Parse(pair[1]);
            else if (pair[0] == "car")
                pack.carID = (CarID)Enum.Parse(typeof(CarID), pair[1]);
        }
        return pack;
    }

    private void SetupStoreItemsOrder()
    {
        storeOrder = storeOrderIF.Select(row => new StoreOrder { item = (StoreItem)Enum.Parse(typeof(StoreItem), row.item), position = row.position }).ToArray();
    }

    private void SetupRecommendationItems()
    {
        // Sorted ascending by currency_needed, which GetRecommendedPurchases relies on. Empty pack
        // names are dropped, so a rule may list one or two packs.
        iapRecommendations = iapRecommendationIF.OrderBy(row => row.currency_needed).Select(row => new IAPRecommendation
        {
            currencyNeeded = row.currency_needed,
            packs = new[] { row.recommended_pack, row.recommended_pack_2 }.Where(pack => !string.IsNullOrEmpty(pack)).Select(pack => (StoreItem)Enum.Parse(typeof(StoreItem), pack)).ToArray()
        }).ToArray();
    }

    /// <summary>
    /// currencyNeeded is a float amount of currency: the packs of the first recommendation that
    /// covers it, or of the biggest one.
    /// </summary>
    public InAppCurrency[] GetRecommendedPurchases(float currencyNeeded)
    {
        // Picks the first rule whose threshold is at least the request, or else the largest. With
        // thresholds 100 and 500, a need of 250 picks the 500 rule and so does 900. An empty table
        // makes Last throw.
        IAPRecommendation recommendation = iapRecommendations.FirstOrDefault(r => r.currencyNeeded >= currencyNeeded) ?? iapRecommendations.Last();
        // Each recommended item must match a currency pack, or First throws
        // InvalidOperationException.
        return recommendation.packs.Select(pack => inapps.OfType<InAppCurrency>().First(inApp => inApp.item == pack)).ToArray();
    }

    /// <summary>
    /// Throws InvalidOperationException when no entry has that position; with duplicate positions
    /// the first entry wins.
    /// </summary>
    public StoreItem GetStoreItemByOrder(int position) { return storeOrder.First(order => order.position == position).item; }

    /// <summary>
    /// Items out of the store order come after it.
    /// </summary>
    public int GetStoreItemNaturalPosition(StoreItem item)
    {
        foreach (StoreOrder order in storeOrder)
        {
            if (order.item == item)
                return order.position;
        }
        // With six ordered entries an unlisted item gets 6, which sorts it after every item at
        // positions below 6.
        return storeOrder.Length;
    }

    /// <summary>
    /// The first starter item in catalogue order, or null when the iap table has none.
    /// </summary>
    public InAppStarterPack GetStarterPack() { return inapps.OfType<InAppStarterPack>().FirstOrDefault(); }

    /// <summary>
    /// Only remove_ads matches; remove_ads_offer is also an InAppNoAds but is never returned here.
    /// </summary>
    public InAppNoAds GetNoAds() { return inapps.OfType<InAppNoAds>().FirstOrDefault(inApp => inApp.item == StoreItem.remove_ads); }

    public Vanity GetVanity() { return vanity; }
}
