/*
 * Paint-preset icon built from two sets of layered images, one for metallic and solid finishes and
 * one for matte. Only the set matching the finish is active, but every layer colour is written to
 * both sets, so switching finish keeps the colours.
 */
using Customization;
using UnityEngine;
using UnityEngine.UI;

public class UIPresetIcon : UIItemIcon
{
	public Image[] layersMetallicSolid;

	public Image[] layersMatte;

	private bool isMatte;

	/// <summary>
	/// Layer 0 (the background) keeps its own colour; the preset's layers colour the primary, secondary and shine
	/// layers, the shine being white for metallic finishes.
	/// </summary>
	public void Setup(Customization.ThumbnailPreset preset, Customization.PaintFinish paintFinish, UIWorkshopTabs tabsController, int index, string itemID)
	{
		base.Setup(tabsController, index, itemID);
		this.SetIsMatteSprites(paintFinish == PaintFinish.Matte);
		this.SetLayerColor(1, preset.layer1);
		this.SetLayerColor(2, preset.layer2);
		this.SetLayerColor(3, (paintFinish != PaintFinish.Metallic) ? preset.layer3 : Color.white);
		// Shown without animation, so a reused icon appears at once at full scale and alpha.
		base.GetComponent<UIGenericItem>().Show(false, 0f);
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

	private void SetLayerColor(int layer, Color color)
	{
		for (int i = 0; i < this.layersMetallicSolid.Length; i++)
		{
			// Each root image needs children at indices 1 to 3, because GetChild throws when a
			// child is missing.
			this.layersMetallicSolid[i].transform.GetChild(layer).GetComponent<Image>().color = color;
		}
		for (int j = 0; j < this.layersMatte.Length; j++)
		{
			this.layersMatte[j].transform.GetChild(layer).GetComponent<Image>().color = color;
		}
	}
}
