using Challenges;
using NavigationScreen;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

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
                          ((long)bundlesInfo.GetPromotionalCost()).ToString("N0");
    }

    public void ClickBuyBundle()
    {
        SoundManager.Instance.PlayAudio(AudioName.ui_movetoscreen);
        // Without enough chips, a post-hide action is set on the bundle pop-up to open the shop,
        // then the pop-up is closed. So the shop opens only after the pop-up has finished hiding.
        if (!User.Instance.chips.Check((long)bundlesInfo.GetPromotionalCost()))
        {
            if (ScreenManagerUI.instance.CurrentScreen is UIBundleScreen uibundleScreen)
                uibundleScreen.ConfigurePostHide(sender => NavigationScreensUI.instance.GoToScreen(ScreenType.SCREEN_SHOP, sender));
            NavigationScreensUI.instance.GoBackScreen();
        }
        else if (ScreenManagerUI.instance.CanShowPopUp(ScreenManagerUI.EPopUp.Loading))
        {
            FullScreenLoading.Instance.Show(FullScreenLoading.Instance.LoadingText, false, false);
            StoreManager.instance.BuyCustomBundleProduct(bundlesInfo.GetPromotionalCost(),
                delegate { BuySuccessfullCallback(); }, BuyCancelledCallback);
        }
    }

    private void BuySuccessfullCallback()
    {
        // Cars are unlocked locally before the server sync, so the refreshed screens below already
        // see them as owned.
        User.Instance.cars.UnlockBe(bundlesInfo.carIDs);
        SoundManager.Instance.PlaySFX(AudioName.ui_buy, volumeFadeIn: 0.1f);
        // Screen refresh, challenge check and hiding the loader all wait for the save callback, so
        // the loader stays up while the save is pending.
        ServerData.Instance.SendData(() =>
        {
            if (NavigationScreensUI.instance.CurrenScreen == ScreenType.SCREEN_GARAGE)
            {
                GarageScreen garageScreen =
                    ScreenManagerUI.instance.ScreenAlreadyCreated("Screen_Garage") as GarageScreen;
                if (garageScreen ==
                    null)
                {
                    Debug.LogError("ERROR: [UIBundleBuyButton.BuySuccessfullCallback] Failed to get Garage Screen");
                    return;
                }
                garageScreen.UpdateInfo(GarageScreen.ECarType.STOCK);
            }
            else if (NavigationScreensUI.instance.CurrenScreen == ScreenType.SCREEN_DAILYREVIEW)
            {
                if (ScreenManagerUI.instance.ScreenAlreadyCreated("Screen_dailyDealsReview") is
                    NewDailyReviewScreenUI asDialog)
                    asDialog.UpdateUI();
            }
            else
            {
                ScreenManagerUI.instance.FinishCurrentScreen();
            }

            // The loader is hidden both here and in the challenge callback, so it is hidden twice
            // whenever that callback runs.
            BackendChallenge.Instance.TryToCompleteChallenge(BackendChallenge.BundleChallenges,
                challengesCompleted => FullScreenLoading.Instance.Hide());
            FullScreenLoading.Instance.Hide();
        });
    }

    /// <summary>
    /// The cancel amount is ignored; only the loader is closed.
    /// </summary>
    private void BuyCancelledCallback(int amount)
    {
        FullScreenLoading.Instance.Hide();
    }
}
