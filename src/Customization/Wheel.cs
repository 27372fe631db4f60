using System;
using UnityEngine;

namespace Customization
{
	/// <summary>
	/// Customization item that stores a wheel; the wheel id is serialized with the item while its
	/// setter has no backing write.
	/// </summary>
	[Serializable]
	public class Wheel : Item
	{
		[SerializeField]
		private WheelID wheel;

		public override string PresetName()
		{
			return null;
		}

		public override string PresetID
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public WheelID WheelID
		{
			set
			{
			}
		}

		public override void UpdateItemReference(string presetName, PresetDatabase refCustomizationData)
		{
		}

		public override void UpdateContentsOnLoad(PresetDatabase refCustomizationData)
		{
		}
	}
}
