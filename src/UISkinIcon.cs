/*
 * Skin icon whose thumbnail is rendered on request. The base Setup shows the spinner and clears
 * the texture, then a render texture sized to the image rect is requested. A texture returned at
 * once is applied immediately; otherwise OnThumbnailReady receives it later.
 */
using System;
using Customization;
using UnityEngine;
using UnityEngine.UI;

public class UISkinIcon : UIItemIcon
{
	public RawImage image;

	public GameObject loadingSpinner;

	public GameObject yourDesignBcg;

	public GameObject yourDesignTag;

	public Image spMegaSkin;

	public void Setup(UIWorkshopTabs tabsController, int index, string itemID, bool isCustomSkin)
	{
		base.Setup(tabsController, index, itemID);
		this.yourDesignBcg.SetActive(isCustomSkin);
		this.yourDesignTag.SetActive(isCustomSkin);
		RenderTexture renderTexture = CarsThumbnailProvider.RequestThumbnail(base.GetComponent<UISkinIcon>(), this.itemID, new Vector2(this.image.rectTransform.rect.width, this.image.rectTransform.rect.height), new Action<RenderTexture>(this.OnThumbnailReady));
		if (renderTexture != null)
		{
			this.OnThumbnailReady(renderTexture);
		}
		base.GetComponent<UIGenericItem>().Show(false, 0f);
	}

	public void OnThumbnailReady(RenderTexture tex)
	{
		// Unity's equality treats a destroyed object as null, so a late callback for a destroyed
		// icon drops its request from the render queue.
		if (this != null)
		{
			this.loadingSpinner.SetActive(false);
			this.image.texture = tex;
		}
		else
		{
			CarsThumbnailProvider.RenderQueue.DequeueThumbnailRequest(this.itemID);
		}
	}

	protected override void ResetThumbnail()
	{
		this.image.texture = null;
		this.loadingSpinner.SetActive(true);
		base.ResetThumbnail();
	}
}
