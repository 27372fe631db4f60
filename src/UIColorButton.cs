using Customization;
using UnityEngine;

/// <summary>
/// A workshop icon's item: the paint, wheel or skin it stands for, handed to the icon as its presetData.
/// </summary>
public class UIColorButton : MonoBehaviour
{
	public PaintFinish paintFinish;

	public SkinPreset skinPreset;

	public void Init(PaintFinish paintFinish, CarMaterialPreset preset)
	{
		Set(paintFinish, preset);
	}

	public void Init(PaintFinish paintFinish, WheelMaterialPreset preset)
	{
		Set(paintFinish, preset);
	}

	public void Init(PaintFinish paintFinish, WheelID wheel)
	{
		Set(paintFinish, wheel);
	}

	public void Init(string skinID)
	{
		skinPreset = PresetDatabase.presetDatabase.GetSkinByID(skinID);
		Set(PaintFinish.Skin, skinPreset);
	}

	private void Set(PaintFinish paintFinish, object preset)
	{
		this.paintFinish = paintFinish;
		GetComponent<UIItemIcon>().presetData = preset;
	}
}
