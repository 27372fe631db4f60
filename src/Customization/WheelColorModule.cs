using System;
using System.Collections.Generic;

namespace Customization
{
	[Serializable]
	public class WheelColorModule : Module<WheelColor>
	{
		public override string Name()
		{
			return null;
		}

		protected override List<string> AvailablePresets(PresetDatabase refCustomizationData)
		{
			return null;
		}

		protected override WheelColor GetFirstAvailableItem(string PresetName, PresetDatabase refCustomizationData)
		{
			return null;
		}
	}
}
