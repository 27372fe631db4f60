using System;
using Cinemachine;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000285 RID: 645
public class UIStoreSuccessStarterPack : NavPopUp
{
    // A bought starter pack shows this pop-up with the credits it gave, wherever it was bought.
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
        InAppStarterPack pack = InAppsManager.Instance.GetInappByItemID(item) as InAppStarterPack;
        if (pack != null)
        {
            this.lbAmount.text = pack.currency.ToString();
            UINavigationManager.Instance.ShowPopUp(this);
        }
    }

    // Token: 0x060013E2 RID: 5090
    public override void ConfigurePreShow(Action<NavPopUp> callback)
    {
        base.ConfigurePreShow(callback);
        // The sound plays before the popup shows.
        this.audioFX.ReproduceUISoundEffect();
    }

    // Token: 0x0400105F RID: 4191
    public Text lbAmount;

    // Token: 0x04001060 RID: 4192
    public Audio.ManagerAudio.UI_AudioEvent audioFX;
}
