using System;
using TMPro;

public class NeedMoreCredits : NavPopUp
{
    public TextMeshProUGUI lbRecommendationText;
    public UIStorePack firstRecommendedPack;
    public UIStorePack secondRecommendedPack;

    /// <summary>
    /// Shows the credits that are missing and the two packs recommended for them; a pack bought here
    /// closes the pop-up.
    /// </summary>
    public void Setup(int amount)
    {
        lbRecommendationText.text = string.Format(LocalizationManager.GetTranslation("str_iap_need_more_credits"), amount);
        InAppCurrency[] packs = InAppsManager.Instance.inappsQuery.GetRecommendedPurchases(amount);
        firstRecommendedPack.Init(packs[0]);
        secondRecommendedPack.Init(packs[1]);
        InAppsManager.PurchaseDone -= OnPurchaseDone;
        InAppsManager.PurchaseDone += OnPurchaseDone;
    }

    /// <summary>
    /// Stops listening to the purchases once the pop-up goes.
    /// </summary>
    public override void ConfigurePreHide(Action<NavPopUp> callback)
    {
        InAppsManager.PurchaseDone -= OnPurchaseDone;
        base.ConfigurePreHide(callback);
    }

    private void OnPurchaseDone(StoreItem storeItem, bool currentPurchase)
    {
        UINavigationManager.Instance.ForceUnstackPopUp<NeedMoreCredits>();
    }
}
