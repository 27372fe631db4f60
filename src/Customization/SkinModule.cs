/*
 * Module of skins; its choices are the database's skin names, and a new Skin takes the id matching
 * the name chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Customization
{
	[Serializable]
	public class SkinModule : Module<Skin>
	{
		public override string Name()
		{
			return nameof(Module.SkinModule);
		}

		protected override List<string> AvailablePresets(PresetDatabase refCustomizationData)
		{
			return refCustomizationData.GetSkinNames().ToList();
		}

		protected override Skin GetFirstAvailableItem(string PresetName, PresetDatabase refCustomizationData)
		{
			Skin item = new Skin();
			item.UpdateItemReference(PresetName, refCustomizationData);
			return item;
		}
	}
}
