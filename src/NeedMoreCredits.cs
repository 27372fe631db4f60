using System;
using TMPro;

public class NeedMoreCredits : NavPopUp
{
    public TextMeshProUGUI lbRecommendationText;
    public UIStorePack firstRecommendedPack;
    public UIStorePack secondRecommendedPack;

    /// <summary>
    /// Setup does nothing with amount in this class.
    /// </summary>
    public void Setup(int amount)
    {
    }

    /// <summary>
    /// Only passes the callback on to the base class.
    /// </summary>
    public override void ConfigurePreHide(Action<NavPopUp> callback)
    {
        base.ConfigurePreHide(callback);
    }

    private void OnPurchaseDone(StoreItem storeItem, bool currentPurchase)
    {
    }
}
