using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000282 RID: 642
public class UIStore : NavScreen
{
    // Token: 0x060013CE RID: 5070
    public override void ConfigureTopBars()
    {
    }

    // Token: 0x060013CF RID: 5071
    public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback)
    {
        base.ConfigureScreen(delegate(NavScreen screen, NavTopBar[] topBar)
        {
            screen.Bars = topBar;
            callback?.Invoke(screen, topBar);
        });
        UINavigationManager.ScreenShowed -= this.OnScreenShowed;
        UINavigationManager.ScreenShowed += this.OnScreenShowed;
    }

    private void OnScreenShowed(NavScreen screen)
    {
        // Showing the store rebuilds the packs, and showing another screen drops the veil.
        if (screen == this)
            this.Init();
        else
            this.whiteVeilBehaviour.Deactivate();
    }

    // Token: 0x060013D0 RID: 5072
    public override void ConfigurePostShow(Action<NavScreen> callback)
    {
        // Init runs before base show so prices are in place when the screen appears.
        this.Init();
        base.ConfigurePostShow(callback);
        ManagerPopups.Instance.ShowPopupIfNeeded(PopupsQuery.Placements.iap_shop);
    }

    // Token: 0x060013D1 RID: 5073
    public override void ConfigurePreHide(Action<NavScreen> callback)
    {
        this.whiteVeilBehaviour.Deactivate();
        base.ConfigurePreHide(callback);
    }

    // Token: 0x060013D2 RID: 5074
    protected override void Start()
    {
        // The loading popup is closed once the store first starts.
        UINavigationManager.Instance.ForceUnstackPopUp<UILoadingProcess>();

        HelpshiftManager.GetInstance().SetLanguageByBackendKey(ManagerDAO.Instance.PlayerInfo.currentLanguage.ToString());

        base.Start();
    }

    // Token: 0x060013D3 RID: 5075
    private void OnDisable()
    {
    }

    // Token: 0x060013D4 RID: 5076
    private void Init()
    {
        // Child i is paired with pack i, so child order must match the order of GetPacks, and
        // there must be at least as many packs as pack children.
        for (int i = 0; i < this.packsContainer.transform.childCount; i++)
        {
            UIStorePack component = this.packsContainer.GetChild(i).gameObject.GetComponent<UIStorePack>();
            if (component)
            {
                component.Init(InAppCurrency.GetPacks()[i]);
                component.packImage.sprite = this.packImages[i];

                // The veil is lifted after any pack initializes; with no pack components it stays
                // up.
                this.whiteVeilBehaviour.Deactivate();
            }
        }
    }

    // Token: 0x060013D5 RID: 5077
    public void SetPlacement(UIStore.Placement placement)
    {
        this.placement = placement;
    }

    public UIStore.Placement placement;

    // Token: 0x04001052 RID: 4178
    public Transform packsContainer;

    // Token: 0x04001053 RID: 4179
    public Sprite[] packImages;

    // Token: 0x04001054 RID: 4180
    public VeilActivation whiteVeilBehaviour;

    // Token: 0x020005BF RID: 1471
    public enum Placement
    {
        // Token: 0x040022A8 RID: 8872
        undefined,
        // Token: 0x040022A9 RID: 8873
        hud_action_phase,
        // Token: 0x040022AA RID: 8874
        top_bar_action_phase,
        // Token: 0x040022AB RID: 8875
        top_bar_main,
        // Token: 0x040022AC RID: 8876
        top_bar_modes,
        // Token: 0x040022AD RID: 8877
        top_bar_garage,
        // Token: 0x040022AE RID: 8878
        top_bar_personalization
    }
}
