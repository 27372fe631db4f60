/*
 * Moves the customization camera onto a focus point at the car's front wheel, with angle and zoom
 * limits for each customization tab, and gives the camera back when the screen closes.
 * OnTabChanged looks up the limits for the module and, if there are any, reparents the orbiter
 * under targetCameraMount and focuses it. OnScreenClose reparents it under this transform again
 * and restores the mode that savedMode kept from before the first focus.
 */
using System;
using UnityEngine;

public partial class CustomizationCameraController : MonoBehaviour
{
	public CameraOrbiter cameraOrbiter;

	public CustomizationCameraController.CustomizationCameraConstraints[] anglesConstraints;

	private GarageCamera.CameraMode savedMode;

	public void OnTabChanged(Customization.CustomizationModule module)
	{
		CameraOrbiter.AngleConstraints constraints = this.GetCategoryConstraints(module);
		if (constraints != null)
		{
			this.ConfigureCam(constraints);
			this.cameraOrbiter.ChangeAngleConstraints(constraints, true);
			this.cameraOrbiter.ChangeZoomConstraints(constraints.zoomMin, constraints.zoomMax, true);
		}
	}

	public void OnScreenClose()
	{
		this.RestoreCam();
	}

	private void ConfigureCam(CameraOrbiter.AngleConstraints constraints)
	{
		// The mode is only saved when it is not FocusPoint already. Otherwise a second tab change
		// would save FocusPoint, and RestoreCam could no longer bring back the earlier mode.
		if (this.cameraOrbiter.mode != GarageCamera.CameraMode.FocusPoint)
		{
			this.savedMode = this.cameraOrbiter.mode;
		}
		this.cameraOrbiter.transform.SetParent(this.targetCameraMount, false);
		this.cameraOrbiter.transform.localRotation = Quaternion.identity;
		this.cameraOrbiter.transform.localPosition = Vector3.zero;
		Camera cam = this.cameraOrbiter.GetComponentInChildren<Camera>();
		this.cameraOrbiter.Configure(cam, constraints, this.GetWheelCameraTarget(), cam.transform.forward, cam.transform.position, null, null);
		this.cameraOrbiter.ChangeDesignCenter(this.GetWheelCameraTarget(), true, -1f, 0f, "", 1f);
		this.cameraOrbiter.mode = GarageCamera.CameraMode.FocusPoint;
	}

	private void RestoreCam()
	{
		this.cameraOrbiter.transform.SetParent(base.transform, false);
		this.cameraOrbiter.transform.localRotation = Quaternion.identity;
		this.cameraOrbiter.transform.localPosition = Vector3.zero;
		this.cameraOrbiter.mode = this.savedMode;
	}

	/// <summary>
	/// A car whose info has a non-empty wheelID is aimed at the front wheel's own position. Any
	/// other car gets small fixed offsets added along its forward, up and right axes.
	/// </summary>
	private Vector3 GetWheelCameraTarget()
	{
		if (!string.IsNullOrEmpty(ManagerDAO.Instance.GetCarInfo_Data(this.defaultCar.carID).wheelID))
		{
			return this.defaultCar.transform.Find("avatar/car_body_blender/piezas/piezas_model/ruedas_bloque/ruedadelantera").position;
		}
		return this.defaultCar.transform.Find("avatar/car_body_blender/piezas/piezas_model/ruedas_bloque/ruedadelantera").position + this.defaultCar.transform.forward * 0.005f + this.defaultCar.transform.up * 0.055f + this.defaultCar.transform.right * 0.02f;
	}

	/// <summary>
	/// Searches in order, so if two entries share a category the first one wins. When no entry
	/// matches it returns null, and OnTabChanged then leaves the camera as it is.
	/// </summary>
	private CameraOrbiter.AngleConstraints GetCategoryConstraints(Customization.CustomizationModule module)
	{
		foreach (CustomizationCameraController.CustomizationCameraConstraints customizationCameraConstraints in this.anglesConstraints)
		{
			if (module.Equals(customizationCameraConstraints.category))
			{
				Debug.LogFormat("found {0}", new object[]
				{
					module
				});
				return customizationCameraConstraints.angleConstraints;
			}
		}
		Debug.LogFormat("dont found {0}", new object[]
		{
			module
		});
		return null;
	}

	[Serializable]
	public class CustomizationCameraConstraints
	{
		public Customization.CustomizationModule category;

		public CameraOrbiter.AngleConstraints angleConstraints;
	}
}
