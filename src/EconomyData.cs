/*
 * Holds the economy configuration as serializable arrays, one per section. Unity's serializer
 * matches fields by name, so renaming a field breaks reading any data saved under the old name.
 */
using UnityEngine;

[System.Serializable]
public class EconomyData
{
    public CarPricesIF[] car_prices;
    public CarBundlesIF[] car_bundles;
    public StarterPackIF[] starter_pack;
    public SubscriptionIF[] subscription;
    public IapIF[] iap;
    public IapRecommendationIF[] iap_recommendation;
    public MissionsIF[] retention_reward;
    public Daily_RewardIF[] daily_reward;
    public StoreOrderIF[] shop_order;
    public GameModesConfigIF[] game_modes_order;
    public VanityIF[] vanity;
    public PersonalizationIF[] personalization;
    public ChallengesIF[] challenges;
    public PopupsIF[] pop_ups;
    public ToastsIF[] toast_timers;
    public SeriesIF[] series_data;
}
