using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Audio.ManagerAudio;

public class UIBundleBuyButton : MonoBehaviour
{
    private CarBundle bundlesInfo;
    public TextMeshProUGUI priceLabel;
    private const string CREDIT_ICON_FORMAT = "<sprite=\"SpriteAtlas\" index=3> {0}";

    public void UpdateInfo(CarBundle _bundleInfo)
    {
        bundlesInfo = _bundleInfo;
        // The cost is cast to long before formatting, so any fraction is dropped; "N0" adds group
        // separators, e.g. 12500.7 shows as "12,500".
        priceLabel.text = "<sprite=\"SpriteAtlas\" index=3> " +
                          ((long)bundlesInfo.GetRealPrice()).ToString("N0");
    }

    public void ClickBuyBundle()
    {
        ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Accept);
        // Without enough credits, the bundle pop-up is closed and the store opens.
        if (ManagerDAO.Instance.PlayerInfo.totalCurrency < bundlesInfo.GetRealPrice())
        {
            UINavigationManager.Instance.Back();
            UINavigationManager.Instance.ShowScreen<UIStore>();
        }
        else
        {
            UINavigationManager.Instance.ShowPopUp<UILoadingProcess>();
            // The bundle is paid with the player's credits once it is granted.
            if (ManagerBundlesData.Instance.PurchaseBundle(bundlesInfo.bundleID))
            {
                ManagerDAO.Instance.PlayerInfo.totalCurrency -= bundlesInfo.GetRealPrice();
                BuySuccessfullCallback();
            }
            else
                BuyCancelledCallback(bundlesInfo.GetRealPrice());
        }
    }

    private void BuySuccessfullCallback()
    {
        // The cars were unlocked with the bundle; the garage follows their ownership
        // (CarInfo_DAO.CarOwned), elsewhere the bundle pop-up closes once the purchase is saved.
        ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_PurchaseReward);
        ManagerDAO.Instance.Save();
        UINavigationManager.Instance.ForceUnstackPopUp<UILoadingProcess>();
        if (!(UINavigationManager.Instance.GetCurrentScreen() is UIGarageScreen))
            UINavigationManager.Instance.CloseLastPopUp();
    }

    /// <summary>
    /// The cancel amount is ignored; only the loader is closed.
    /// </summary>
    private void BuyCancelledCallback(int amount)
    {
        UINavigationManager.Instance.ForceUnstackPopUp<UILoadingProcess>();
    }
}
