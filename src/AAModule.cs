/*
 * Applies a profile's anti-aliasing to Unity's quality settings: 2, 4 or 8 samples when enabled, 0
 * when disabled.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class AAModule : ProfileModule
{
    public bool antialiasingEnabled;

    public AAModule.AAFilter aaFilter;

    public override void Apply()
    {
        QualitySettings.antiAliasing = antialiasingEnabled ? (int)aaFilter : 0;
    }

    public enum AAFilter
    {
        x2 = 2,
        x4 = 4,
        x8 = 8
    }
}
