using UnityEngine;

/// <summary>
/// Base of the map's scenery spawners.
/// </summary>
public class SceneryObjectSpawner : MonoBehaviour
{
}
