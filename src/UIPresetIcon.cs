using Customization;
using CustomizationTypeProvider;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Paint preset icon with layered images for the metallic/solid look and the matte look.
/// </summary>
public class UIPresetIcon : UIItemIcon
{
	public Image[] layersMetallicSolid;

	public Image[] layersMatte;

	private bool isMatte;

	/// <summary>
	/// With a null preset the icon is set up but never coloured or shown.
	/// </summary>
	public void Setup(Customization.ThumbnailPreset preset, Customization.PaintFinish paintFinish, UIWorkshopTabs tabsController, int index, string itemID)
	{
		base.Setup(tabsController, index, itemID);
		if (preset != null)
		{
			this.SetIsMatteSprites(paintFinish == PaintFinish.Matte);
			this.SetLayerColor(0, ColorExtensions.FromCssHex(preset.thumbnailBaseColor, global::UnityEngine.ColorSpace.Uninitialized));
			this.SetLayerColor(1, ColorExtensions.FromCssHex(preset.thumbnailColor1.@base, global::UnityEngine.ColorSpace.Uninitialized));
			this.SetLayerColor(2, ColorExtensions.FromCssHex(preset.thumbnailColor2.@base, global::UnityEngine.ColorSpace.Uninitialized));
			// Layer 3 is left alone; layer 4 is white for metallic finishes and takes the third
			// thumbnail colour otherwise.
			this.SetLayerColor(4, (paintFinish != PaintFinish.Metallic) ? ColorExtensions.FromCssHex(preset.thumbnailColor3.@base, global::UnityEngine.ColorSpace.Uninitialized) : Color.white);
			base.GetComponent<UIGenericItem>().Show(false, 0f);
		}
	}

	protected override void ResetThumbnail()
	{
	}

	private void SetIsMatteSprites(bool matte)
	{
		for (int i = 0; i < this.layersMetallicSolid.Length; i++)
		{
			this.layersMetallicSolid[i].gameObject.SetActive(!matte);
		}
		for (int j = 0; j < this.layersMatte.Length; j++)
		{
			this.layersMatte[j].gameObject.SetActive(matte);
		}
	}

	/// <summary>
	/// Colours the child at index layer in every layer group, so each group needs at least layer+1
	/// children.
	/// </summary>
	private void SetLayerColor(int layer, Color color)
	{
		for (int i = 0; i < this.layersMetallicSolid.Length; i++)
		{
			this.layersMetallicSolid[i].transform.GetChild(layer).GetComponent<Image>().color = color;
		}
		for (int j = 0; j < this.layersMatte.Length; j++)
		{
			this.layersMatte[j].transform.GetChild(layer).GetComponent<Image>().color = color;
		}
	}
}
