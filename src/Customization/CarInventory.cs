/*
 * Holds the list of customizable cars in one asset that is loaded from Resources the first time
 * the static carInventory property is read, and lets callers list car IDs or look up one car's
 * entry. Each CarInventoryItem carries a car's id and its four module slots. AddModule creates a
 * missing slot by enum name and gives an empty module a default item from a PresetDatabase.
 * CarColor and WheelColor save only a preset ID and resolve the matching material preset from the
 * database after load, or when a preset is chosen by name.
 */
namespace Customization
{
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu]
    public class CarInventory : ScriptableObject
    {
        #region Variables
        //Singleton Reference Variable
        static CarInventory _carInventory = null;
        /// <summary>
        /// Filled in the asset's inspector; Init swaps a null list for an empty one so Count and
        /// the lookups work on an asset with no items.
        /// </summary>
        [SerializeField]
        private List<CarInventoryItem> carCustomizationItems = null;
        #endregion

        #region Properties

        /// <summary>
        /// Loads the asset (Resources/CarInventory) on first access.
        /// </summary>
        public static CarInventory carInventory
        {
            get
            {
                // The first read loads and initializes the asset; every later read returns the
                // cached instance.
                if (_carInventory == null) Initialize();
                return _carInventory;
            }
            private set { _carInventory = value; }
        }
        private static void Initialize()
        {
            // Goes through the private setter, so the loaded asset is cached before Init runs on
            // it.
            carInventory = Resources.Load<CarInventory>("CarInventory");
            carInventory.Init();
        }
        public int Count
        {
            get
            {
                return carCustomizationItems.Count;
            }
            private set { }
        }
        #endregion

        #region Methods
        public List<CarID> GetCarList()
        {
            // Returns a new list of IDs in inventory order; an ID listed twice appears twice.
            return carCustomizationItems.ConvertAll(item => item.id);
        }
        public CarInventoryItem GetInventoryItem(CarID car)
        {
            // Returns the first entry whose id equals car, or null when no entry matches.
            return carCustomizationItems.Find(item => item.id == car);
        }
        private void Init()
        {
            if (carCustomizationItems == null) carCustomizationItems = new List<CarInventoryItem>();
        }

        #endregion
    }

    [System.Serializable]
    public class CarInventoryItem
    {
        #region Variables
        public CarID id;
        public BodyModule bodyModule;
        public WheelColorModule wheelColorModule;
        public WheelModule wheelModule;
        public SkinModule skinModule;
        #endregion
        #region Methods
        /// <summary>
        /// Gives the car the module of that name (a Module member's name) if it has none, with a default item.
        /// </summary>
        public IModule AddModule(string moduleName, PresetDatabase refCustomizationData)
        {
            IModule module;
            // Enum.Parse throws when moduleName is not a member name of Module; any parsed member
            // other than the first three goes to the skin slot.
            switch ((Module)System.Enum.Parse(typeof(Module), moduleName))
            {
                // The ?? keeps an existing module, so repeated calls return the same instance and
                // leave its items in place.
                case Module.BodyModule: module = bodyModule = bodyModule ?? new BodyModule(); break;
                case Module.WheelColorModule: module = wheelColorModule = wheelColorModule ?? new WheelColorModule(); break;
                case Module.WheelModule: module = wheelModule = wheelModule ?? new WheelModule(); break;
                default: module = skinModule = skinModule ?? new SkinModule(); break;
            }
            // Only an empty module gets the default item; a module that already has items is
            // returned unchanged.
            if (module.IsEmpty()) module.AddDefaultItem(refCustomizationData);
            return module;
        }
        #endregion
    }

    [System.Serializable]
    public class CarColor : Item
    {
        #region Variables
        /// <summary>
        /// Only the ID is serialized; materialPreset has to be rebuilt by UpdateContentsOnLoad
        /// after the data is loaded.
        /// </summary>
        [SerializeField]
        private string presetID = "";
        [System.NonSerialized]
        public CarMaterialPreset materialPreset;
        #endregion

        #region Methods
        public override string PresetName()
        {
            // Empty until UpdateContentsOnLoad has resolved the preset.
            return materialPreset == null ? "" : materialPreset.name;
        }
        #endregion

        #region Properties
        public override string PresetID
        {
            get
            {
                return presetID;
            }
            set { presetID = value; }
        }
        #endregion

        #region Overrides
        public override void UpdateItemReference(string presetName, PresetDatabase refCustomizationData)
        {
            // Finds presetName's position in the name list and takes the ID at that same index, so
            // the database's name and ID lists are read as parallel.
            presetID = refCustomizationData.GetBodyColorIDs()[System.Array.IndexOf(refCustomizationData.GetBodyColorNames(), presetName)];
            // Resolves the preset at once so PresetName reflects the new choice.
            UpdateContentsOnLoad(refCustomizationData);
        }

        public override void UpdateContentsOnLoad(PresetDatabase refCustomizationData) { materialPreset = refCustomizationData.GetBodyColorByID(presetID); }
        #endregion
    }

    [System.Serializable]
    public class WheelColor : Item
    {
        #region Variables
        [SerializeField]
        private string presetID = "";
        [System.NonSerialized]
        public WheelMaterialPreset materialPreset;
        #endregion

        #region Methods
        public override string PresetName()
        {
            return materialPreset == null ? "" : materialPreset.name;
        }
        #endregion

        #region Properties
        public override string PresetID
        {
            get
            {
                return presetID;
            }
            set { presetID = value; }
        }
        #endregion

        #region Overrides
        public override void UpdateItemReference(string presetName, PresetDatabase refCustomizationData)
        {
            // Same lookup as CarColor, using the wheel color name and ID lists.
            presetID = refCustomizationData.GetWheelColorIDs()[System.Array.IndexOf(refCustomizationData.GetWheelColorNames(), presetName)];
            UpdateContentsOnLoad(refCustomizationData);
        }

        public override void UpdateContentsOnLoad(PresetDatabase refCustomizationData) { materialPreset = refCustomizationData.GetWheelColorByID(presetID); }
        #endregion
    }
}
