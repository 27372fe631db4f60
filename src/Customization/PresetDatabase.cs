using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Customization {
	[CreateAssetMenu(fileName = "PresetDatabase", menuName = "Presets/Preset database")]
    /// <summary>
    /// Defines a database of presets for the different customization asset.
    /// </summary>
    public class PresetDatabase : ScriptableObject {

        /// <summary>
        /// Cached instance behind presetDatabase; stays null until the first read of the property
        /// loads it.
        /// </summary>
        static PresetDatabase _presetDatabase;
        public ColorsFile colorsFile;

        /// <summary>
        /// Lazily loads the asset on first access, so callers never call Init themselves. A Unity
        /// null check is used, so a destroyed asset also triggers a reload.
        /// </summary>
        public static PresetDatabase presetDatabase {
            get {
                if (_presetDatabase == null) Init();
                return _presetDatabase;
            }
            private set => _presetDatabase = value;
        }

        static void Init() {
            // Needs an asset named "PresetDatabase" directly under a Resources folder; if it is
            // missing, Load returns null and the next line throws.
            presetDatabase = Resources.Load<PresetDatabase>("PresetDatabase");
			// colorsFile must be set up before the ID and name arrays below are read, since every
			// getter forwards to it.
			presetDatabase.colorsFile.Setup();

			Resources.UnloadUnusedAssets();
		}

        /// <summary>
        /// These return the colorsFile arrays themselves, so changes made by a caller reach the
        /// database.
        /// </summary>
        public string[] GetBodyColorIDs() => colorsFile.bodyColorIDs;
        public string[] GetWheelColorIDs() => colorsFile.wheelColorIDs;
        public string[] GetSkinIDs() => colorsFile.skinsIDs;

        public string[] GetBodyColorNames() => colorsFile.bodyColorNames;
        public string[] GetWheelColorNames() => colorsFile.wheelColorNames;
        public string[] GetSkinNames() => colorsFile.skinsNames;

        public CarMaterialPreset GetBodyColorByID(string ID) => colorsFile.GetBodyColorByID(ID);
        public WheelMaterialPreset GetWheelColorByID(string ID) => colorsFile.GetWheelColorByID(ID);
        public SkinPreset GetSkinByID(string ID) => colorsFile.GetSkinByID(ID);

        /// <summary>
        /// Devuelve los colores especificados ordenados por tipo de pintura
        /// </summary>
        /// <param name="presetIDs"></param>
        /// <returns></returns>
        public Dictionary<PaintFinish, List<CarMaterialPreset>> GetPresetsByPaintFinish(List<string> presetIDs) {
            // Groups presets by finish in the order the IDs are given; a duplicate ID adds the
            // same preset twice to its list. An empty list gives an empty dictionary.
            Dictionary<PaintFinish, List<CarMaterialPreset>> dic = new Dictionary<PaintFinish, List<CarMaterialPreset>>();

            foreach (var ID in presetIDs) {
                CarMaterialPreset preset = GetBodyColorByID(ID);
                // Reading preset.paintFinish throws if the ID does not resolve to a preset.
                if (!dic.ContainsKey(preset.paintFinish))
                    dic.Add(preset.paintFinish, new List<CarMaterialPreset>());

                dic[preset.paintFinish].Add(preset);
            }

            return dic;
        }

        public List<WheelMaterialPreset> GetAllWheelColors() {
            return GetWheelColors(GetWheelColorIDs().ToList());
        }

        public void SetSkinThumbnail(string skinID, RenderTexture thumbnail) {
            // Stores the texture on the shared preset, so every later GetSkinThumbnail call for
            // this ID sees it.
            var skin = GetSkinByID(skinID);
            skin.thumbnail = thumbnail;
            CarsThumbnailProvider.RenderQueue.Serve(skinID, thumbnail);
        }

        public RenderTexture GetSkinThumbnail(string skinID) {
            var skin = GetSkinByID(skinID);
            return skin.thumbnail;
        }

        /// <summary>
        /// Obtiene los colores especificados de las propiedades del asset
        /// </summary>
        /// <param name="presetIDs">Una lista de string que contiene los IDs a buscar</param>
        /// <returns></returns>
        public List<WheelMaterialPreset> GetWheelColors(List<string> presetIDs) {
            // Keeps input order and duplicates, and adds whatever the lookup returns for an
            // unknown ID.
            List<WheelMaterialPreset> presets = new List<WheelMaterialPreset>();

            foreach (var ID in presetIDs) {
                WheelMaterialPreset preset = GetWheelColorByID(ID);
                presets.Add(preset);
            }

            return presets;
        }
        
        /// <summary>
        /// Obtiene los skins especificados de las propiedades del asset
        /// </summary>
        /// <param name="presetIDs">Una lista de string que contiene los IDs a buscar</param>
        /// <returns></returns>
        public List<SkinPreset> GetSkinPresets(List<string> presetIDs) {
            List<SkinPreset> presets = new List<SkinPreset>();

            foreach (var ID in presetIDs) {
                SkinPreset preset = GetSkinByID(ID);
                presets.Add(preset);
            }

            return presets;
        }

        
    }
    /// <summary>
    /// Preset for CarSkin asset
    /// </summary>
    [System.Serializable]
    public class SkinPreset {
	
        /// <summary>
        /// ID of the preset
        /// </summary>
        public string skinID;
        /// <summary>
        /// Name displayed on the UI
        /// </summary>
        public string name;
        /// <summary>
        /// Material to be applied when this preset is used on the body
        /// </summary>
        public BodyColor bodyColor;
        /// <summary>
        /// Material to be applied when this preset is used on the wheel
        /// </summary>
        public WheelColor wheelColor;

        public WheelID wheel;

        /// <summary>
        /// Never assigned here, so skinsPath has an empty folder segment unless it is set elsewhere
        /// in this class.
        /// </summary>
        string skinsFolder;

        /// <summary>
        /// Returns the file path of the preview image of this preset
        /// </summary>
        string skinsPath => Personalization.PersonalizationPath.GetPersonalizationPath() + skinsFolder + "/" + skinID + ".jpg";
        RenderTexture _thumb;
        public RenderTexture thumbnail {
            get {
                if (_thumb == null) return null;
                // A texture whose name is still "New Render Texture" counts as no thumbnail; the
                // cache is cleared and null is returned.
                if (_thumb.name == "New Render Texture") _thumb = null;
                return _thumb;
            }
            set => _thumb = value;
        }

        public static implicit operator bool(SkinPreset preset) => (object)preset != null;

        [Serializable]
        public class BodyColor : CarMaterialPreset {
            public bool useStickers;
            public string stickersTextureName;
            public string stickersTextureGuid;
            public string stickersTexturePath;
            public Color stickersColor;
            [Range(-1, 1)]
            public float stickersCutout;
        }
        [Serializable]
        public class WheelColor : WheelMaterialPreset {

        }
    }
    /// <summary>
    /// Helper class to store the query for the user rewards.
    /// </summary>
    [Serializable]
    public class Query {
        /// <summary>
        /// Not serialized because it is private and has no SerializeField, so it stays null unless
        /// assigned elsewhere in this class.
        /// </summary>
        Query.Price[] prices;
        PersonalizationIF[] personalizationIF;

        public Query(EconomyData economy) {
            personalizationIF = economy.personalization;
            Init();
        }

        void Init() {
            prices = Array.ConvertAll(personalizationIF, row => new Price {
                tier = (Tier)Enum.Parse(typeof(Tier), row.tier), type = (Type)Enum.Parse(typeof(Type), row.price_type), currencyAmount = row.price });
        }

        public enum Type {
            by_default = 0, //Free
            currency = 1, //Buy with coins
            currency_or_video = 2, //Buy with coins or watching an ad
            vip = 3
        }

        public struct Price {
            public Tier tier;
            public Type type;
            public int currencyAmount;
        }

        public Price GetPriceByTier(Tier tier) {
            // Returns the first price whose tier matches. With no match, Array.Find returns a
            // default Price whose type is by_default (free) and whose amount is 0.
            return Array.Find(prices, x => x.tier == tier);
        }
    }
}
