using System;
using System.Collections.Generic;
using UnityEngine;

namespace Customization
{
	[Serializable]
	public class BodyModule : Module<CarColor>
	{
		public override string Name()
		{
			return null;
		}

		protected override List<string> AvailablePresets(PresetDatabase refCustomizationData)
		{
			return null;
		}

		protected override CarColor GetFirstAvailableItem(string PresetName, PresetDatabase refCustomizationData)
		{
			return null;
		}
	}
}
