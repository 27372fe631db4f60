using UnityEngine;

/// <summary>
/// The build's ABI settings asset, handed to ManagerAnalytics in the scene.
/// </summary>
public class ABIPrebuildTask : ScriptableObject
{
}
