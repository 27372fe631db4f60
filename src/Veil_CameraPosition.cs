/*
 * Enables or disables the referenced veil camera, which VeilActivation uses to turn each veil's
 * rendering on and off.
 */
using UnityEngine;

public class Veil_CameraPosition : MonoBehaviour
{
	public void SetUpCamera(bool activate)
	{
		this.VeilCameraRef.enabled = activate;
	}

	public Camera VeilCameraRef;
}
