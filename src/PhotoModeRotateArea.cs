using UnityEngine;

/// <summary>
/// The area of the photo mode screen that rotates the camera around the car.
/// </summary>
public class PhotoModeRotateArea : MonoBehaviour
{
}
