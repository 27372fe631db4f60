namespace Customization
{
    /// <summary>
    /// Serializable container for three preset arrays; any of them may be null.
    /// </summary>
    [System.Serializable]
    public class ColorsFile
    {
        public CarMaterialPreset[] bodyColors;
        public WheelMaterialPreset[] wheelColors;
        public SkinPreset[] skins;
    }
}
