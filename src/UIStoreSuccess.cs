using Cinemachine;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000284 RID: 644
public class UIStoreSuccess : NavPopUp
{
    // A bought currency pack shows this pop-up with the credits it gave, a bought starter pack the
    // starter pack's (UIStoreSuccessStarterPack), wherever it was bought.
    protected override void Awake()
    {
        base.Awake();
        InAppsManager.PurchaseDone += this.OnPurchaseDone;
    }

    private void OnDestroy()
    {
        InAppsManager.PurchaseDone -= this.OnPurchaseDone;
    }

    private void OnPurchaseDone(StoreItem item, bool currentPurchase)
    {
        InApp inapp = InAppsManager.Instance.GetInappByItemID(item);
        if (inapp is InAppCurrency)
        {
            this.Setup(item);
            UINavigationManager.Instance.ShowPopUp(this);
        }
        else if (inapp is InAppStarterPack pack)
            UINavigationManager.Instance.ShowPopUp<UIStoreSuccessStarterPack>().lbAmount.text = pack.currency.ToString();
    }

    // Token: 0x060013DF RID: 5087
    public void Setup(StoreItem item)
    {
        // The amount is cleared first so a previous purchase's text never shows.
        this.lbAmount.text = "";
        if (this.moneySprite)
        {
            this.moneySprite.SetActive(false);
        }
        this.Setup(((InAppCurrency)InAppsManager.Instance.GetInappByItemID(item)).reward);
    }

    // Token: 0x060013E0 RID: 5088
    public void Setup(int amount)
    {
        this.lbAmount.text = amount.ToString();
        if (this.moneySprite)
        {
            // A missing money sprite is skipped.
            this.moneySprite.SetActive(true);
        }
        this.audioFX.ReproduceUISoundEffect();
    }

    // Token: 0x0400105C RID: 4188
    public Text lbAmount;

    // Token: 0x0400105D RID: 4189
    public GameObject moneySprite;

    // Token: 0x0400105E RID: 4190
    public Audio.ManagerAudio.UI_AudioEvent audioFX;

}
