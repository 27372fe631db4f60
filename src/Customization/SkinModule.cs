using System;
using System.Collections.Generic;
using UnityEngine;

namespace Customization
{
	[Serializable]
	public class SkinModule : Module<Skin>
	{
		public override string Name()
		{
			return null;
		}

		protected override List<string> AvailablePresets(PresetDatabase refCustomizationData)
		{
			return null;
		}

		protected override Skin GetFirstAvailableItem(string PresetName, PresetDatabase refCustomizationData)
		{
			return null;
		}
	}
}
