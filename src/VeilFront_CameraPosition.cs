/*
 * Adds nothing to Veil_CameraPosition; its type lets VeilActivation find the front veil camera.
 */
using UnityEngine;
public class VeilFront_CameraPosition : Veil_CameraPosition
{
}
