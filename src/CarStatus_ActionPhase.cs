/*
 * Tracks a car's driving state: which wheels touch the ground each physics step, how the front
 * lights are switched, and which gameplay camera is shown. Start calls Initialize, which builds
 * the trick list, applies the stored light mode and selects the camera at the stored index.
 * FixedUpdate refreshes allWheelsGrounded and then advances every trick by the fixed time step. In
 * auto mode the lights follow DayNightManager, whose event is subscribed only while the component
 * is enabled. Every camera switch goes through ChangeToCameraByIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarStatus_ActionPhase : CarStatus
{
	public CamerasConfiguration currentCamera { get; private set; }

	protected void OnEnable()
	{
		DayNightManager.StateChanged += OnDayNightStateChanged;
	}

	protected void OnDisable()
	{
		DayNightManager.StateChanged -= OnDayNightStateChanged;
	}

	private void Check_AimProjectors()
	{
	}

	private void Start()
	{
		Initialize();
	}

	public void Initialize()
	{
		InitializeTrickLists();
		SetLightsOperationMode(carLightsOperationMode);
		// ChangeToCameraByIndex indexes into the array, so an empty or unassigned camera list
		// skips camera selection.
		if (GameplayCameras != null && GameplayCameras.Length > 0)
			ChangeToCameraByIndex(cameraConfiguration);
	}

	private void FixedUpdate()
	{
		CheckGroundedWheels();
		CheckFixedUpdateTricks();
	}

	public void InitializeTrickLists()
	{
		carTrick_Distance = new CarTricks_Distance(this);
		carTricks_FixedUpdate = new List<CarTricks> { carTrick_Distance };
	}

	public void CheckFixedUpdateTricks()
	{
		if (carTricks_FixedUpdate == null)
			return;
		foreach (CarTricks trick in carTricks_FixedUpdate)
			trick.UpdateTrick(Time.fixedDeltaTime);
	}

	public void CheckGroundedWheels()
	{
		// With an empty wheel array, 0 equals 0, so the flag is true. With 3 of 4 wheels grounded
		// it is false.
		allWheelsGrounded = GetGroundedWheels() == wheelCollidersToWatch.Length;
	}

	public int GetGroundedWheels()
	{
		int grounded = 0;
		foreach (WheelCollider wheel in wheelCollidersToWatch)
		{
			// GetGroundHit returns true only while the wheel is touching something; the hit data
			// is discarded.
			if (wheel.GetGroundHit(out WheelHit hit))
				grounded++;
		}
		return grounded;
	}

	public bool CheckAnyGroundedWheels()
	{
		return GetGroundedWheels() > 0;
	}

	public void ToggleFrontLights()
	{
		// Reads the lights' actual active state and sets a manual mode, so toggling always leaves
		// auto mode. This needs frontLights to be set.
		SetLightsOperationMode(frontLights.activeSelf ? CarLightsMode.lights_off : CarLightsMode.lights_on);
	}

	private void OnDayNightStateChanged(DayNightManager.DayNightState state)
	{
		// In manual modes, day/night changes are ignored.
		if (carLightsOperationMode == CarLightsMode.lights_auto)
			SetFrontLights(DayNightManager.IsDark(state));
	}

	public void SetLightsOperationMode(CarLightsMode lightMode)
	{
		carLightsOperationMode = lightMode;
		// Auto mode applies the current day/night state at once rather than waiting for the next
		// change event.
		if (lightMode == CarLightsMode.lights_auto)
			OnDayNightStateChanged(DayNightManager.GetState());
		else
			SetFrontLights(lightMode == CarLightsMode.lights_on);
	}

	public void SetFrontLights(bool state)
	{
		if (frontLights != null)
			frontLights.SetActive(state);
		// Listeners are notified even when no light object is assigned.
		FrontLightsChanged?.Invoke(state);
	}

	/// <summary>
	/// Braking: handbrake, or the input pulls against the way the car moves.
	/// </summary>
	public bool IsBraking()
	{
		return carInput.handbrake || (carInput.accelerate < 0f && ForwardSpeed() > 0f);
	}

	public bool IsReversing()
	{
		// A speed of exactly 0 counts as reversing, not braking.
		return carInput.accelerate < 0f && ForwardSpeed() <= 0f;
	}

	private float ForwardSpeed()
	{
		// Positive when moving forward. For example, velocity (0,0,-5) against forward (0,0,1)
		// gives -5.
		return Vector3.Dot(carRigidbody.velocity, transform.forward);
	}

	public void CicleTroughCameras()
	{
		// Wraps around: with 3 cameras, index 2 becomes (2+1)%3 = 0.
		ChangeToCameraByIndex((cameraConfiguration + 1) % GameplayCameras.Length);
	}

	private void ChangeToCameraByIndex(int index)
	{
		cameraConfiguration = index;
		ChangeCameraMode(GameplayCameras[index]);
	}

	public void ChangeToCamera(GameplayCameraView cameraView)
	{
		// Only the first camera with a matching view is used. With no match the index is -1 and
		// nothing changes.
		int index = Array.FindIndex(GameplayCameras, camera => camera.cameraView == cameraView);
		if (index >= 0)
			ChangeToCameraByIndex(index);
	}

	private void ChangeCameraMode(CamerasConfiguration cameraconf)
	{
		// The old camera is turned off before the new one is turned on, so choosing the same
		// configuration still leaves it active.
		if (currentCamera != null && currentCamera.cameraRef != null)
			currentCamera.cameraRef.SetActive(false);
		currentCamera = cameraconf;
		cameraconf.cameraRef.SetActive(true);
		if (cameraconf.shouldRenterInterior)
			PrepareInteriorView();
		else
			PrepareExteriorView();
		OnCameraChanged?.Invoke(cameraconf.cameraRef);
		CameraChangedMetric();
	}

	private void CameraChangedMetric()
	{
		// Depends on currentCamera having been assigned in ChangeCameraMode before this call.
		ManagerDAO.Instance.PlayerInfo.cameraUse = AnalyticsConversor.GetCameraUseFromCameraView(currentCamera.cameraView);
	}

	public void PrepareInteriorView()
	{
		InteriorMesh.SetActive(true);
		ExteriorMesh.SetActive(false);
	}

	public void PrepareExteriorView()
	{
		InteriorMesh.SetActive(false);
		ExteriorMesh.SetActive(true);
	}

	public override void ExitGameplayCamera()
	{
		ToggleCurrentCamera(false);
	}

	public override void EnterGameplayCamera()
	{
		ToggleCurrentCamera(true);
	}

	public override void ToggleCurrentCamera(bool activate)
	{
		// Does nothing until a camera has been selected.
		if (currentCamera != null)
			currentCamera.cameraRef.SetActive(activate);
	}

	public override Camera GetCurrentCamera()
	{
		return currentCamera == null ? null : currentCamera.cameraRef.GetComponentInChildren<Camera>();
	}

	/// <summary>
	/// Static, so it fires for camera changes on every car instance.
	/// </summary>
	public static Action<GameObject> OnCameraChanged;

	public AIM_CarInput carInput;

	public WheelCollider[] wheelCollidersToWatch;

	public bool allWheelsGrounded;

	private List<CarTricks> carTricks_FixedUpdate;

	private CarTricks_Distance carTrick_Distance;

	public Action<bool> FrontLightsChanged;

	public GameObject frontLights;

	[Header("Views configs")]
	public Transform cameraTarget;

	public GameObject InteriorMesh;

	public GameObject ExteriorMesh;

	public ConfigurableJoint interiorCameraJoint;

	public CamerasConfiguration[] GameplayCameras;

	/// <summary>
	/// Index into GameplayCameras. Its default of 0 selects the first camera in Initialize.
	/// </summary>
	private int cameraConfiguration;

	private CarLightsMode carLightsOperationMode;

	public GameObject light_aim_projector;

	public GameObject shadow_aim_projector;

	public GameObject light_projector;

	public GameObject shadow_projector;

	[Header("Debug")]
	public string DebugTestDriveName;
}
