/*
 * Module of wheel paints held as WheelColor items; its choices are the database's wheel colour
 * names, and a new item is built from the name chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Customization
{
	[Serializable]
	public class WheelColorModule : Module<WheelColor>
	{
		public override string Name()
		{
			return nameof(Module.WheelColorModule);
		}

		protected override List<string> AvailablePresets(PresetDatabase refCustomizationData)
		{
			return refCustomizationData.GetWheelColorNames().ToList();
		}

		protected override WheelColor GetFirstAvailableItem(string PresetName, PresetDatabase refCustomizationData)
		{
			WheelColor item = new WheelColor();
			item.UpdateItemReference(PresetName, refCustomizationData);
			return item;
		}
	}
}
