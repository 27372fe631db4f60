/*
 * Three serializable layer colors, held by WheelMaterialPreset as its thumbnail.
 */
using UnityEngine;

namespace Customization
{
    [System.Serializable]
    public struct ThumbnailPreset
    {
        public Color layer1;
        public Color layer2;
        public Color layer3;
    }
}
