/*
 * Sets a static instance in Awake and shows or hides a veil canvas that leaves room for a banner
 * of BannerService.BANNER_BASE_HEIGHT.
 */
using UnityEngine;

public class BannerVeil : MonoBehaviour
{
    public static BannerVeil instance;

    public RectTransform veil;
    public Canvas veilCanvas;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Set banner height value depending on safe areas.
    /// </summary>
    public void SetBannerVeilHeight()
    {
        veilCanvas.enabled = true;
        veil.anchoredPosition = new Vector2(0f, -Screen.safeArea.height - Screen.safeArea.y + (float)BannerService.BANNER_BASE_HEIGHT);
        // The height is the full screen height minus the banner height; a width delta of 0 keeps
        // the anchors' width.
        veil.sizeDelta = new Vector2(0f, (float)(Screen.height - BannerService.BANNER_BASE_HEIGHT));
    }

    public void HideBannerVeil()
    {
        veilCanvas.enabled = false;
    }

    public float GetAdHeight()
    {
        return 0;
    }
}
