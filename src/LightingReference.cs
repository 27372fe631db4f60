using UnityEngine;

/// <summary>
/// Marks an environment object that the environment light must reach: LightMapGlobalSwitcherHD puts it on
/// the environment light's layer.
/// </summary>
public class LightingReference : MonoBehaviour
{
}
