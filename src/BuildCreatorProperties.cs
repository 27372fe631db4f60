using UnityEngine;

/// <summary>
/// The build's debug settings (an asset): the debug features this build has on.
/// </summary>
public class BuildCreatorProperties : ScriptableObject
{
    public DebugFeatures features;

    public bool HasFeature(DebugFeatures feature) => (features & feature) == feature;
}
