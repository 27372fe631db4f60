/*
 * Stands in for a real ad SDK by spawning placeholder prefabs for banner, interstitial and
 * rewarded ads and tracking them in a static map keyed by each native fake's matchingGuid. The
 * Create methods first make sure a manager instance exists, then spawn the prefab and register it
 * through UpdateRefAndList. ShowAd looks the spawned object up and shows it, and the DestroyAd
 * overloads tear it down and drop the entry.
 */
using Galdara.Ads;
using UnityEngine;
using System.Collections.Generic;
using System;

public class FakeAdsManager : MonoBehaviour
{
    public GameObject interstitialPrefrab;
    public GameObject rewardedPrefrab;
    public GameObject bannerPrefrab;

    /// <summary>
    /// Resolved by Init on first use; the static methods read the prefabs from it.
    /// </summary>
    private static FakeAdsManager instance;

    /// <summary>
    /// Maps an ad's matchingGuid to its spawned visual, one object per guid; a later registration
    /// for the same guid replaces the earlier entry.
    /// </summary>
    private static Dictionary<Guid, GameObject> adsActive = new Dictionary<Guid, GameObject>();
    /// <summary>
    /// Set once this component is destroyed so DestroyAd(Guid) does nothing during teardown;
    /// cleared only when Init creates a new manager.
    /// </summary>
    private static bool onDestroying;

    private void OnDestroy()
    {
        onDestroying = true;
    }

    /// <summary>
    /// Reuses a manager already in the scene, keeping its inspector prefabs; only when none exists
    /// does it build one, load the three prefabs from Resources and reset the registry.
    /// </summary>
    private static void Init()
    {
        if (!instance)
        {
            instance = GameObject.FindObjectOfType<FakeAdsManager>();
            if (!instance)
            {
                instance = new GameObject("FakeAdsManager").AddComponent<FakeAdsManager>();
                instance.bannerPrefrab = Resources.Load<GameObject>("FakeAdBanner");
                instance.interstitialPrefrab = Resources.Load<GameObject>("FakeAdInterstitial");
                instance.rewardedPrefrab = Resources.Load<GameObject>("FakeAdRewarded");

                adsActive = new Dictionary<Guid, GameObject>();
                onDestroying = false;
            }
        }
    }
            /*****************************
             * 
             *      Banner AD Logic
             *      
             *****************************/

    public static void CreateVisualBanner(BannerNativeFake bannerRef)
    {
        Init();
        // Masked banners go under the first Canvas found and sit at the screen point of the
        // banner's world position; unmasked ones go under the main camera, using the banner's
        // world position and rotation as local values.
        GameObject gORef = Instantiate(instance.bannerPrefrab, bannerRef.maskMe ? FindObjectOfType<Canvas>().GetComponent<Canvas>().transform : Camera.main.transform);
        if (bannerRef.maskMe)
        {
            gORef.GetComponent<RectTransform>().position = Camera.main.WorldToScreenPoint(bannerRef.transform.position);
        }
        else
        {   
            gORef.transform.localPosition = bannerRef.transform.position;
            gORef.transform.localRotation = bannerRef.transform.rotation;
        }

        UpdateRefAndList(bannerRef.matchingGuid, gORef, bannerRef);

    }

    public static void CreateVisualInterstitial(InterstitialNativeFake interstitialRef)
    {
        Init();
        GameObject gORef = Instantiate(instance.interstitialPrefrab, Camera.main.transform);
        UpdateRefAndList(interstitialRef.matchingGuid, gORef, interstitialRef);
    }

    public static void CreateVisualRewarded(RewardedNativeFake rewardedRef)
    {
        Init();
        GameObject gORef = Instantiate(instance.rewardedPrefrab, Camera.main.transform);
        UpdateRefAndList(rewardedRef.matchingGuid, gORef, rewardedRef);
    }

    /// <summary>
    /// Does nothing for a guid with no registered visual. A pause through timeScale 0 lasts until
    /// DestroyAd(IAdNativeFake) sets it back to 1.
    /// </summary>
    public static void ShowAd(IAdNativeFake iANFRef, bool pauseGame = false)
    {
        if (adsActive == null || !adsActive.ContainsKey(iANFRef.matchingGuid)) return;
        if (pauseGame) Time.timeScale = 0;
        VisualFakeAd visualFakeAd = adsActive[iANFRef.matchingGuid].GetComponent<VisualFakeAd>();
        // The visual needs the native reference before Show, since its close and reward handlers
        // call back through it.
        visualFakeAd.nativeRef = iANFRef;
        visualFakeAd.Show();
    }

    public static void DestroyAd(IAdNativeFake iANFRef)
    {
        if (adsActive == null || !adsActive.ContainsKey(iANFRef.matchingGuid)) return;
        if (iANFRef.bannerRef)
        {
            Debug.Log(iANFRef.bannerRef.fakeGameObject);
            Destroy(iANFRef.bannerRef.fakeGameObject);
        }
        else
        if (iANFRef.interstitialRef) Destroy(iANFRef.interstitialRef.fakeGameObject);
        if (iANFRef.rewardedRef) Destroy(iANFRef.rewardedRef.fakeGameObject);
        // Unpauses whether or not ShowAd paused the game.
        Time.timeScale = 1;
        adsActive.Remove(iANFRef.matchingGuid);
    }

    /// <summary>
    /// Records gORef for the guid, then stores it on whichever of the banner, interstitial or
    /// rewarded references is set, so DestroyAd can find it later.
    /// </summary>
    private static void UpdateRefAndList(Guid guid, GameObject gORef, IAdNativeFake iANFRef)
    {
        try
        {
            if (adsActive.ContainsKey(guid))
            {
                adsActive[guid] = gORef;
            } else
            {
                adsActive.Add(guid, gORef);
            }
            if (iANFRef.bannerRef) iANFRef.bannerRef.fakeGameObject = gORef;
            else
            if (iANFRef.interstitialRef) iANFRef.interstitialRef.fakeGameObject = gORef;
            if (iANFRef.rewardedRef) iANFRef.rewardedRef.fakeGameObject = gORef;
        } catch (NullReferenceException e)
        {
            // The exception is logged with its message and stack trace, not rethrown, so the
            // Create call still returns.
            Debug.LogException(new Exception("FakeAdsManager not Ready," + e.Message + "," + e.StackTrace));
        }
    }

    /// <summary>
    /// Destroys the visual if Unity still treats it as alive and removes the entry either way;
    /// unknown guids are ignored.
    /// </summary>
    public static void DestroyAd(Guid guid)
    {
        if (onDestroying) return;
        if (adsActive.TryGetValue(guid, out var value))
        {
            if (value)
            {
                Destroy(value);
            }
            adsActive.Remove(guid);
        }
    }
}
