/*
 * Adds nothing to Veil_CameraPosition; its type lets VeilActivation find the back veil camera.
 */
using UnityEngine;

public class VeilBack_CameraPosition : Veil_CameraPosition
{
}
