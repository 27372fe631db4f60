/*
 * Shows one sprite. The base Setup clears the old sprite through ResetThumbnail, then the new one
 * is set as override and shown at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISingleItemIcon : UIItemIcon
{
	public Image image;

	public void Setup(Sprite sprite, UIWorkshopTabs tabsController, int index, string itemID)
	{
		base.Setup(tabsController, index, itemID);
		this.image.overrideSprite = sprite;
		base.GetComponent<UIGenericItem>().Show(false, 0f);
	}

	protected override void ResetThumbnail()
	{
		this.image.sprite = null;
		base.ResetThumbnail();
	}
}
