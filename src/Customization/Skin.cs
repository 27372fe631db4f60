/*
 * Skin item: keeps a serialized preset id and, on load, looks up the SkinPreset for it. Its name
 * is that preset's name, or empty when no preset is held.
 */
using System;
using UnityEngine;

namespace Customization
{

	[Serializable]
	public class Skin : Item
	{
		[SerializeField]
		private string presetID;

		[NonSerialized]
		public SkinPreset skinPreset;

		public override string PresetID
		{
			get
			{
				return presetID;
			}
			set
			{
				presetID = value;
			}
		}

		public override string PresetName()
		{
			return skinPreset ? skinPreset.name : "";
		}

		public override void UpdateContentsOnLoad(PresetDatabase refCustomizationData)
		{
			skinPreset = refCustomizationData.GetSkinByID(presetID);
		}

		public override void UpdateItemReference(string presetName, PresetDatabase refCustomizationData)
		{
			// The name's index among the skin names picks the id at the same index, so both lists
			// must line up.
			presetID = refCustomizationData.GetSkinIDs()[Array.IndexOf(refCustomizationData.GetSkinNames(), presetName)];
			UpdateContentsOnLoad(refCustomizationData);
		}
	}
}
