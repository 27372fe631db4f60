using System.Collections.Generic;
using UnityEngine;

namespace Customization
{
	/// <summary>
	/// One id string per customization module, looked up by CustomizationModule key.
	/// </summary>
	public class CarCustomizationSet
	{
		public string this[CustomizationModule key]
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public bool IsEmpty()
		{
			return default(bool);
		}

		private string GetValue(CustomizationModule key)
		{
			return null;
		}

		private void SetValue(CustomizationModule key, string value)
		{
		}

		private Dictionary<CustomizationModule, string> ids;
	}
}
