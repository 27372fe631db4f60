/*
 * Copies its shadow type, shadowmask mode, resolution and distance into Unity's QualitySettings
 * when applied, overriding the current quality level's values until they change again.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class ShadowModule : ProfileModule
{
    public ShadowQuality shadows = ShadowQuality.HardOnly;
    public ShadowmaskMode shadowmaskMode = ShadowmaskMode.Shadowmask;
    public ShadowResolution shadowResolution = ShadowResolution.Low;
    public float shadowDistance = 25;

    public override void Apply()
    {
        QualitySettings.shadows = shadows;
        QualitySettings.shadowmaskMode = shadowmaskMode;
        QualitySettings.shadowResolution = shadowResolution;
        QualitySettings.shadowDistance = shadowDistance;
    }
}
