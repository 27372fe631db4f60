/*
 * Abstract base for customization items: a serialized tier, runtime-only preset selection and
 * preview state, and preset lookups that subclasses resolve against a PresetDatabase.
 */
using System;
using UnityEngine;

namespace Customization
{
    public abstract class Item
    {

        public Tier tier;
        /// <summary>
        /// NonSerialized keeps this out of Unity's saved data, so it restarts at zero.
        /// </summary>
        [NonSerialized]
        public int selectedPresetIndex;
        [NonSerialized]
        public bool previewing = false;

        public abstract string PresetName();
        public abstract string PresetID { get; set; }

        public abstract void UpdateItemReference(string presetName, PresetDatabase refCustomizationData);
        public abstract void UpdateContentsOnLoad(PresetDatabase refCustomizationData);
    }
}
