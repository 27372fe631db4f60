/*
 * One purchasable pack in the store. Init stores the in-app item and writes its price label; for a
 * subscription the player owns, the label shows the local expiry date instead of a price. While
 * enabled, the pack listens for InAppsManager.InAppsAreReady and rewrites the price and the
 * localized pack name. PurchasePack sends the pack's placement and product id to InAppsManager.
 */
using System;
using System.Globalization;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000283 RID: 643
public class UIStorePack : MonoBehaviour
{

    // Token: 0x060013D8 RID: 5080
    public void Init(InAppCurrency inApp)
    {
        this.inAppItem = inApp;
        // Without a price label the item is still stored, so PurchasePack can use it.
        if (this.packPriceText != null)
        {
            if (inApp.productType == UnityEngine.Purchasing.ProductType.Subscription)
            {
                bool subscriptionOwned = false;
                System.DateTime subscriptionExpireDate = default(System.DateTime);
                // Ownership and expiry come back through the out parameters and overwrite the
                // defaults.
                InAppsManager.GetInstance().GetSubscriptionInfo(inApp.GetProductId(), out subscriptionOwned, out subscriptionExpireDate);
                if (!subscriptionOwned)
                {
                    // Only the invariant culture uses GetPriceById; any named culture gets
                    // GetPriceByIdInDolars.
                    if (CultureInfo.CurrentCulture.Name.Equals(CultureInfo.InvariantCulture.Name))
                        this.packPriceText.text = InAppsManager.GetInstance().GetPriceById(inApp.GetProductId());
                    else
                    {
                        this.packPriceText.text = InAppsManager.GetInstance().GetPriceByIdInDolars(inApp.GetProductId());
                    }
                }
                else
                {
                    // The expiry is converted to local time and printed in the current culture's
                    // short date format.
                    DateTime localTime = subscriptionExpireDate.ToLocalTime();
                    this.packPriceText.text = string.Format("{0} {1}", LocalizationManager.Instance.GetLocalizedText("str_iap_subscription_active_until"), localTime.ToShortDateString());
                    this.packPriceText.fontSize = 20f;
                }
            }
            else
                this.packPriceText.text = InAppsManager.GetInstance().GetPriceById(this.inAppItem.GetProductId());
        }
    }


    // Token: 0x060013D9 RID: 5081
    private void OnEnable()
    {
        // Handlers are added on enable and removed on disable, so only enabled packs react, and
        // re-enabling never adds a second copy.
        InAppsManager.InAppsAreReady += this.UpdatePackPrice;
        InAppsManager.InAppsAreReady += this.UpdatePackName;
    }

    // Token: 0x060013DA RID: 5082
    private void OnDisable()
    {
        InAppsManager.InAppsAreReady -= this.UpdatePackPrice;
        InAppsManager.InAppsAreReady -= this.UpdatePackName;
    }

    // Token: 0x060013DB RID: 5083
    private void UpdatePackPrice()
    {
        // Before Init the item is null, so nothing is written.
        if (this.packPriceText != null && this.inAppItem != null)
        {
            this.packPriceText.text = InAppsManager.GetInstance().GetPriceById(this.inAppItem.GetProductId());
        }
    }

    // Token: 0x060013DC RID: 5084
    private void UpdatePackName()
    {
        if (this.Placement_Purchase == InAppsManager.Placements_Purchase.null_placement)
        {
            // A pack with no placement uses the fixed zero-pack name.
            this.packNameText.text = LocalizationManager.Instance.GetLocalizedText("str_iap_shop_pack_zero");
        }
        else
        {
            // The key is the shop prefix followed by the placement's enum name.
            string itemStringKey = "str_iap_shop_" + this.Placement_Purchase.ToString();
            this.packNameText.text = LocalizationManager.Instance.GetLocalizedText(itemStringKey);
        }
    }

    // Token: 0x060013DD RID: 5085
    public void PurchasePack()
    {
        // Buys a single product under this pack's placement, which needs Init to have set
        // inAppItem first.
        InAppsManager.GetInstance().BuyPack(this.Placement_Purchase, new string[] { this.inAppItem.GetProductId() });
    }

    // Token: 0x04001055 RID: 4181
    public Image packImage;

    // Token: 0x04001056 RID: 4182
    public TextMeshProUGUI packNameText;

    // Token: 0x04001057 RID: 4183
    public TextMeshProUGUI packPriceText;

    // Token: 0x04001058 RID: 4184
    public TextMeshProUGUI packRewardText;

    // Token: 0x04001059 RID: 4185
    public InAppsManager.Placements_Purchase Placement_Purchase;

    // Token: 0x0400105B RID: 4187
    private const string SHOP_KEY_PREFIX = "str_iap_shop_";

    // Token: 0x0400105A RID: 4186
    private InAppCurrency inAppItem;

}
