/*
 * Holds the interior steering wheel's transform, set in the inspector.
 */
using UnityEngine;

public class AIM_InteriorReferences : MonoBehaviour
{
    public Transform steeringWheelInterior;

    private void OnEnable() {}
}
