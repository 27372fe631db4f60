/*
 * Sets Unity's global texture resolution and anisotropic filtering mode from the profile.
 */
using UnityEngine;

public class TextureModule : ProfileModule
{
    public enum TextureQuality
    {
        FullRes,
        HalfRes,
        QuarterRes,
        EighthRes
    }

    public TextureQuality textureQuality = TextureQuality.FullRes;

    public AnisotropicFiltering anisotropicSetup = AnisotropicFiltering.Disable;

    [Range(0, 8)]
    public int anisotropicLevel = 0;

    public override void Apply()
    {
        // The enum's order is the number of top mip levels skipped: HalfRes is 1, giving half
        // width and height.
        QualitySettings.masterTextureLimit = (int) textureQuality;
        QualitySettings.anisotropicFiltering = anisotropicSetup;
    }
}
