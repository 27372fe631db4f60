using UnityEngine;

/// <summary>
/// Marks the root of a vehicle's hierarchy, where its network car sits.
/// </summary>
public class VehicleParent : MonoBehaviour
{
}
