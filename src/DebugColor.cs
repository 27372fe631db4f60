/*
 * Tints this object's Image with each colour reported by the first AIM_ColorPicker found in the
 * scene, subscribing to its OnValueChanged event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DebugColor : MonoBehaviour
{
	private void Start()
	{
		if (this.colorPicker == null)
		{
			this.colorPicker = UnityEngine.Object.FindObjectOfType<AIM_ColorPicker>();
			this.colorPicker.OnValueChanged += this.OnValueChanged;
		}
		if (this.mImage == null)
		{
			this.mImage = base.GetComponent<Image>();
		}
	}

	private void OnValueChanged(Color newColor)
	{
		this.mImage.color = newColor;
	}

	private AIM_ColorPicker colorPicker;

	private Image mImage;
}
