/*
 * When applied, copies the profile's fog switch, mode, start and end distances and density into
 * Unity's scene render settings.
 */
using UnityEngine;

public class FogModule : ProfileModule
{
    public bool fogEnabled;

    public FogMode fogMode;

    public float fogStartDistance;

    public float fogEndDistance;

    public float fogDensity;

    public override void Apply()
    {
        RenderSettings.fog = fogEnabled;
        RenderSettings.fogMode = fogMode;
        RenderSettings.fogStartDistance = fogStartDistance;
        RenderSettings.fogEndDistance = fogEndDistance;
        RenderSettings.fogDensity = fogDensity;
    }
}
