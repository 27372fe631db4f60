using UnityEngine;

/// <summary>
/// A particle effect shown on the UI (the bonification pop-up's explosion and its constant sparkle).
/// </summary>
public class UIParticleSystemFX : MonoBehaviour
{
}
