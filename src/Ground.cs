using UnityEngine;

/// <summary>
/// Marks the ground of the map: its colliders keep colliding with the player car.
/// </summary>
public class Ground : MonoBehaviour
{
}
