/*
 * Applies the profile's level-of-detail bias to Unity's quality settings.
 */
using UnityEngine;

public class GeometryModule : ProfileModule
{
    public float lodBias;

    public override void Apply()
    {
        QualitySettings.lodBias = lodBias;
    }
}
