/*
 * Serializable car paint settings, grouped in the Inspector under occlusion, base color, specular,
 * fresnel and metallic headers, with each float held by its Range slider.
 */
using UnityEngine;

namespace Customization
{
    [System.Serializable]
    public class CarMaterialPreset
    {
        /// <summary>
        /// id defaults to an empty string rather than null.
        /// </summary>
        public string id = "";

        public string name;
        public PaintFinish paintFinish;

        [Header("Occlusion")]
        [Range(0f, 1f)]
        public float occlusionIntensity = 1f;

        [Header("Base Color")]
        public Color colorA;

        public Color colorB;
        public bool generateColorB;
        /// <summary>
        /// The slider stops at 0.999, so colorLerp never reaches 1.
        /// </summary>
        [Range(0f, 0.999f)]
        public float colorLerp = 0f;

        [Range(0f, 1f)]
        public float ambientIntensity = 1f;

        [Header("Specular Controls")]
        [Range(1f, 8f)]
        public float shininess = 6f;

        [Range(0f, 4f)]
        public float specIntensity = 1f;

        [Header("Fresnel Controls")]
        [Range(1f, 8f)]
        public float fresnelSurface = 3f;

        [Range(0f, 2f)]
        public float fresnelIntensity = 1f;

        [Header("Metallic Controls")]
        [Range(1f, 12f)]
        public float metallicAmount = 4f;

        [Range(0f, 1f)]
        public float metallicIntensity = 0f;

        public ThumbnailPreset thumbnail;

        /// <summary>
        /// Casting to object makes this a plain reference test, so a preset is true exactly when
        /// the reference is not null, whatever its fields hold.
        /// </summary>
        public static implicit operator bool(CarMaterialPreset preset) => (object)preset != null;
    }
}
