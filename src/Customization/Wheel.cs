using System;
using UnityEngine;

namespace Customization
{
	/// <summary>
	/// Customization item that stores a wheel; the wheel id is serialized with the item.
	/// </summary>
	[Serializable]
	public class Wheel : Item
	{
		[SerializeField]
		private WheelID wheel;

		public override string PresetName()
		{
			return wheel.ToString();
		}

		public override string PresetID
		{
			get
			{
				return wheel.ToString();
			}
			set
			{
				wheel = Customizator.ConvertWheelID(value);
			}
		}

		public WheelID WheelID
		{
			set
			{
				wheel = value;
			}
		}

		public override void UpdateItemReference(string presetName, PresetDatabase refCustomizationData)
		{
			PresetID = presetName;
		}

		public override void UpdateContentsOnLoad(PresetDatabase refCustomizationData)
		{
		}
	}
}
