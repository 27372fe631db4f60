using System;
using System.Collections.Generic;
using UnityEngine;

namespace Customization
{
	[Serializable]
	public class WheelModule : Module<Wheel>
	{
		public override string Name()
		{
			return null;
		}

		protected override List<string> AvailablePresets(PresetDatabase refCustomizationData)
		{
			return null;
		}

		protected override Wheel GetFirstAvailableItem(string PresetName, PresetDatabase refCustomizationData)
		{
			return null;
		}
	}
}
