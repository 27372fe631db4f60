using UnityEngine;

/// <summary>
/// CustomizationCameraController's other half: where the camera sits while customizing, and the car it
/// frames.
/// </summary>
public partial class CustomizationCameraController
{
	public Transform targetCameraMount;

	public CarStatus defaultCar;
}
