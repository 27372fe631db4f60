/*
 * Holds the body, wheel and skin presets read from a serialized file, with lookups by id. Setup
 * builds the id and name arrays from them; those arrays are not serialized, so they stay null
 * until Setup runs after each load.
 */
using System;
using System.Linq;

namespace Customization
{
    [System.Serializable]
    public class ColorsFile
    {
        public CarMaterialPreset[] bodyColors;
        public WheelMaterialPreset[] wheelColors;
        public SkinPreset[] skins;

        /// <summary>
        /// Entry i of each array belongs to preset i of its source array, so an index taken from
        /// one array also finds the preset.
        /// </summary>
        [NonSerialized] public string[] bodyColorIDs, wheelColorIDs, skinsIDs;
        [NonSerialized] public string[] bodyColorNames, wheelColorNames, skinsNames;

        /// <summary>
        /// Lists the presets' ids and names, in file order.
        /// </summary>
        public void Setup()
        {
            bodyColorIDs = bodyColors.Select(preset => preset.id).ToArray();
            wheelColorIDs = wheelColors.Select(preset => preset.id).ToArray();
            // Skins are keyed on skinID, not on an id field.
            skinsIDs = skins.Select(preset => preset.skinID).ToArray();
            bodyColorNames = bodyColors.Select(preset => preset.name).ToArray();
            wheelColorNames = wheelColors.Select(preset => preset.name).ToArray();
            skinsNames = skins.Select(preset => preset.name).ToArray();
        }

        /// <summary>
        /// Array.Find returns the first preset whose id matches, or null when none does.
        /// </summary>
        public CarMaterialPreset GetBodyColorByID(string ID) => Array.Find(bodyColors, preset => preset.id == ID);
        public WheelMaterialPreset GetWheelColorByID(string ID) => Array.Find(wheelColors, preset => preset.id == ID);
        public SkinPreset GetSkinByID(string ID) => Array.Find(skins, preset => preset.skinID == ID);
    }
}
