namespace Customization
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Created as an asset from the editor's Create menu.
    /// </summary>
    [CreateAssetMenu]
    public class CarInventory : ScriptableObject
    {
        #region Variables
        //Singleton Reference Variable
        static CarInventory _carInventory = null;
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
                if (_carInventory == null) Initialize();
                return _carInventory;
            }
            private set { _carInventory = value; }
        }
        private static void Initialize()
        {
            carInventory = Resources.Load<CarInventory>("CarInventory");
        }
        /// <summary>
        /// This always returns 0, whatever carCustomizationItems holds.
        /// </summary>
        public int Count
        {
            get
            {
                return 0;
            }
            private set { }
        }
        #endregion

        #region Methods
        /// <summary>
        /// GetCarList and CarInventoryItem.AddModule always return null, so callers must handle null.
        /// </summary>
        public List<CarID> GetCarList()
        {
            return null;
        }
        public CarInventoryItem GetInventoryItem(CarID car)
        {
            return carCustomizationItems.Find(item => item.id == car);
        }
        private void Init()
        {
        }

        #endregion
    }

    /// <summary>
    /// The modules are serialized inline in the inventory asset, one entry per car id.
    /// </summary>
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
        public IModule AddModule(string moduleName, PresetDatabase refCustomizationData)
        {
            return null;
        }
        #endregion
    }

    [System.Serializable]
    public class CarColor : Item
    {
        #region Variables
        /// <summary>
        /// Only this ID is serialized. materialPreset is excluded from serialization.
        /// </summary>
        [SerializeField]
        private string presetID = "";
        /// <summary>
        /// NonSerialized, so after loading this field stays null unless something assigns it.
        /// </summary>
        [System.NonSerialized]
        public CarMaterialPreset materialPreset;
        #endregion

        #region Methods
        public override string PresetName()
        {
            return "";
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
        public override void UpdateItemReference(string presetName, PresetDatabase refCustomizationData) { }

        public override void UpdateContentsOnLoad(PresetDatabase refCustomizationData) { }
        #endregion
    }

    [System.Serializable]
    public class WheelColor : Item
    {
        #region Variables
        /// <summary>
        /// As with CarColor, only the preset ID is serialized and the material preset is left out.
        /// </summary>
        [SerializeField]
        private string presetID = "";
        [System.NonSerialized]
        public WheelMaterialPreset materialPreset;
        #endregion

        #region Methods
        public override string PresetName()
        {
            return "";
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
        public override void UpdateItemReference(string presetName, PresetDatabase refCustomizationData) { }

        public override void UpdateContentsOnLoad(PresetDatabase refCustomizationData) { }
        #endregion
    }
}
