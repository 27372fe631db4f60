/*
 * Holds one preset id per customization module, as a map from module to id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Customization
{
	public class CarCustomizationSet
	{
		public string this[CustomizationModule key]
		{
			get
			{
				return GetValue(key);
			}
			set
			{
				SetValue(key, value);
			}
		}

		/// <summary>
		/// True also when no key was ever set, since All holds over no values.
		/// </summary>
		public bool IsEmpty()
		{
			return ids.Values.All(string.IsNullOrEmpty);
		}

		private string GetValue(CustomizationModule key)
		{
			string value;
			// A module never set reads as null, not as an error.
			return ids.TryGetValue(key, out value) ? value : null;
		}

		private void SetValue(CustomizationModule key, string value)
		{
			ids[key] = value;
		}

		private Dictionary<CustomizationModule, string> ids = new Dictionary<CustomizationModule, string>();
	}
}
