/*
 * Module of wheels; its choices are the names of every WheelID rather than database entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Customization
{
	[Serializable]
	public class WheelModule : Module<Wheel>
	{
		public override string Name()
		{
			return nameof(Module.WheelModule);
		}

		protected override List<string> AvailablePresets(PresetDatabase refCustomizationData)
		{
			// A new Wheel parses the chosen name back to its WheelID.
			return Enum.GetNames(typeof(WheelID)).ToList();
		}

		protected override Wheel GetFirstAvailableItem(string PresetName, PresetDatabase refCustomizationData)
		{
			Wheel item = new Wheel();
			item.UpdateItemReference(PresetName, refCustomizationData);
			return item;
		}
	}
}
