using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for selectable workshop icons, which send their index to the tabs controller when clicked.
/// </summary>
public class UIItemIcon : UIGenericItem
{
	public GameObject selector;

	public GameObject owned;

	public AimSequence selectionSequence;

	public Button button;

	public RawImage thumbnail;

	/// <summary>
	/// The paint, wheel or skin this icon stands for (set by its UIColorButton).
	/// </summary>
	public object presetData;

	protected int index;

	protected UIWorkshopTabs tabsController;

	public string itemID { get; protected set; }

	/// <summary>
	/// Unselecting resets the sequence back. Without animation the sequence is reset back and then
	/// jumped to its end.
	/// </summary>
	public void SetSelected(bool selected, bool anim = true)
	{
		if (!selected)
		{
			this.selectionSequence.ResetBack();
			return;
		}
		if (anim)
		{
			this.selectionSequence.PlayForward(true, false);
			return;
		}
		this.selectionSequence.ResetBack();
		this.selectionSequence.PlayForwardToProgressBetweenZeroAndOne(1f);
	}

	public void SetOwned(bool owned)
	{
		this.owned.SetActive(owned);
	}

	public void OnClick()
	{
		this.tabsController.OnItemClicked(this.index);
	}

	/// <summary>
	/// Makes the icon clickable and visible again, then clears the old thumbnail so reused icons
	/// show no stale image.
	/// </summary>
	public virtual void Setup(UIWorkshopTabs tabsController, int index, string itemID)
	{
		this.tabsController = tabsController;
		this.index = index;
		this.itemID = itemID;
		this.button.interactable = true;
		base.gameObject.SetActive(true);
		this.ResetThumbnail();
	}

	protected virtual void ResetThumbnail()
	{
	}
}
