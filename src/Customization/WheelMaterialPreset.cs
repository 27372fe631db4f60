/*
 * Serializable wheel material settings keyed by id and name: three tint colors, occlusion,
 * shininess, specular, fresnel and metallic values, plus thumbnail colors.
 */
using System;
using UnityEngine;

namespace Customization
{
    [System.Serializable]
    public class WheelMaterialPreset
    {
        public string id;
        public string name;
        [Header("Color Settings")]
        public Color tintR;
        public Color tintG;
        public Color tintB;
        [Header("Occlusion")]
        [Range(0.0f, 1.0f)] public float occlusionIntensity;
        [Range(0.0f, 1.0f)] public float ambientIntensity;
        [Header("Shininess")]          
        [Range(3.0f, 11.0f)] public float shininess;
        [Range(0.0f, 1.0f)] public float specIntensity;
        [Header("Fresnel")]
        [Range(0.0f, 1.0f)] public float fresnelSurface;
        [Range(0.0f, 1.0f)] public float fresnelIntensity;
        [Header("Metallic")]
        [Range(0.0f, 1.0f)] public float metallicAmount;
        [Range(0.0f, 1.0f)] public float metallicIntensity;
        public ThumbnailPreset thumbnail;
    }
}
