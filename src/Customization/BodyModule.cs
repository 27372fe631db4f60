/*
 * Module of body paints held as CarColor items; its choices are the preset database's body colour
 * names, and a new item is built from the name chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Customization
{
	[Serializable]
	public class BodyModule : Module<CarColor>
	{
		public override string Name()
		{
			return nameof(Module.BodyModule);
		}

		protected override List<string> AvailablePresets(PresetDatabase refCustomizationData)
		{
			return refCustomizationData.GetBodyColorNames().ToList();
		}

		/// <summary>
		/// Used by AddDefaultItem with the first unheld name.
		/// </summary>
		protected override CarColor GetFirstAvailableItem(string PresetName, PresetDatabase refCustomizationData)
		{
			CarColor item = new CarColor();
			item.UpdateItemReference(PresetName, refCustomizationData);
			return item;
		}
	}
}
