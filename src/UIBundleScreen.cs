/*
 * Pop-up showing one car bundle at a time. For the chosen bundle it shows the title, value label,
 * pack image and highlighted sprite, and passes the bundle to the buy button. Every show starts on
 * p1. The left and right buttons step around the ring p1 to p7, skipping bundles whose isAvailable
 * is false. A static helper reports whether any car in a bundle is already owned.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Audio.ManagerAudio;

public class UIBundleScreen : NavPopUp
{
    private CarBundle currentCarBundle;
    private BundleID currentBundleID;
    private int currentBundleIndex;

    public TextMeshProUGUI lbPackTitle;
    public TextMeshProUGUI lbPackValue;
    public UIBundleBuyButton btnBuy;
    public Image carPackImage;
    public Button btnLeft;
    public Button btnRight;
    public BundleSprite[] bundleSprites;

    private static BundleQuery CarBundles { get { return ManagerBundlesData.Instance.BundleTable; } }

    private const string PACK_NAME_FORMAT = "str_car_packs_pack_name_{0}_hd";
    private const string PACK_VALUE = "str_garage_pop_up_pack_real_value";

    public override void ConfigurePostShow(Action<NavPopUp> callback)
    {
        base.ConfigurePostShow(callback);
        // This resets to p1 on every show, even when p1 is not available.
        SetCurrentBundle(BundleID.p1);
    }

    public void SetCurrentBundle(BundleID _bundleID)
    {
        currentBundleID = _bundleID;
        // Index i pairs bundle p(i+1) with bundleSprites[i]. An unknown ID shows p1 while
        // currentBundleID keeps the value passed in.
        switch (_bundleID)
        {
            case BundleID.p1:
                currentCarBundle = CarBundles.p1;
                currentBundleIndex = 0;
                break;
            case BundleID.p2:
                currentCarBundle = CarBundles.p2;
                currentBundleIndex = 1;
                break;
            case BundleID.p3:
                currentCarBundle = CarBundles.p3;
                currentBundleIndex = 2;
                break;
            case BundleID.p4:
                currentCarBundle = CarBundles.p4;
                currentBundleIndex = 3;
                break;
            case BundleID.p5:
                currentCarBundle = CarBundles.p5;
                currentBundleIndex = 4;
                break;
            case BundleID.p6:
                currentCarBundle = CarBundles.p6;
                currentBundleIndex = 5;
                break;
            case BundleID.p7:
                currentCarBundle = CarBundles.p7;
                currentBundleIndex = 6;
                break;
            default:
                currentCarBundle = CarBundles.p1;
                currentBundleIndex = 0;
                break;
        }

        btnBuy.UpdateInfo(currentCarBundle);
        // All is used as a loop here: the lambda always returns true, so every sprite is turned
        // off before the selected one is turned on.
        bundleSprites.All(x =>
        {
            x.sprite.gameObject.SetActive(false);
            return true;
        });
        // bundleSprites follows the bundles p1..p7.
        bundleSprites[currentBundleIndex].sprite.gameObject.SetActive(true);
        carPackImage.sprite = bundleSprites[currentBundleIndex].packImg;
        // The key comes from the enum name; for example, p3 gives str_car_packs_pack_name_p3_hd.
        lbPackTitle.text = LocalizationManager.GetTranslation($"str_car_packs_pack_name_{currentBundleID.ToString()}_hd");
        lbPackValue.text = LocalizationManager.GetTranslation(PACK_VALUE);
    }

    public static bool IsAnyCarOwnedInBundle(BundleID bundle)
    {
        return IsAnyCarOwnedInBundle(CarBundles.GetCarBundle(bundle));
    }

    private static bool IsAnyCarOwnedInBundle(CarBundle bundle)
    {
        // Stops at the first owned car; a bundle with no cars returns false.
        foreach (var carID in bundle.cars)
        {
            if (ManagerCarInfo.Instance.GetCarInfoByCarID(carID).IsOwned()) return true;
        }

        return false;
    }

    /// <summary>
    /// Counts the bundles on offer.
    /// </summary>
    private int GetEligibleBundles()
    {
        int total = 0;
        foreach (var bundle in CarBundles.carBundles)
        {
            if (bundle.isAvailable)
                total++;
        }

        return total;
    }

    public void SelectNextBundle()
    {
        ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Tab);

        CarBundle nextBundle = GetNextBundle();
        // Steps forward at most ten times, moving currentBundleID onto each skipped bundle.
        // Example: from p2 with p3 unavailable, p3 is skipped and p4 is shown if available. If
        // none is available, the bundle reached after the last step is shown anyway.
        for (int i = 0; i < 10; i++)
        {
            if (nextBundle.isAvailable) break;
            currentBundleID = nextBundle.bundleID;
            nextBundle = GetNextBundle();
        }

        SetCurrentBundle(nextBundle.bundleID);
    }

    private CarBundle GetNextBundle()
    {
        // Ring order is p1 to p7, then back to p1; any unknown ID maps to p1.
        CarBundle carBundle = currentBundleID switch
        {
            BundleID.p1 => CarBundles.p2,
            BundleID.p2 => CarBundles.p3,
            BundleID.p3 => CarBundles.p4,
            BundleID.p4 => CarBundles.p5,
            BundleID.p5 => CarBundles.p6,
            BundleID.p6 => CarBundles.p7,
            BundleID.p7 => CarBundles.p1,
            _ => CarBundles.p1
        };

        return carBundle;
    }

    public void SelectPreviousBundle()
    {
        ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Tab);

        CarBundle previousBundle = GetPreviousBundle();
        // This repeats the SelectNextBundle walk in the opposite direction, with the same ten-step
        // limit.
        for (int i = 0; i < 10; i++)
        {
            if (previousBundle.isAvailable) break;
            currentBundleID = previousBundle.bundleID;
            previousBundle = GetPreviousBundle();
        }

        SetCurrentBundle(previousBundle.bundleID);
    }

    private CarBundle GetPreviousBundle()
    {
        // p1 wraps around to p7.
        CarBundle carBundle = currentBundleID switch
        {
            BundleID.p1 => CarBundles.p7,
            BundleID.p2 => CarBundles.p1,
            BundleID.p3 => CarBundles.p2,
            BundleID.p4 => CarBundles.p3,
            BundleID.p5 => CarBundles.p4,
            BundleID.p6 => CarBundles.p5,
            BundleID.p7 => CarBundles.p6,
            _ => CarBundles.p1
        };

        return carBundle;
    }
}
