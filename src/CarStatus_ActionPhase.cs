using System;
using System.Collections.Generic;
using UnityEngine;

public class CarStatus_ActionPhase : CarStatus
{
	/// <summary>
	/// Only this class can assign the active camera configuration. Other code reads it.
	/// </summary>
	public CamerasConfiguration currentCamera { get; private set; }

	protected void OnEnable()
	{
	}

	protected void OnDisable()
	{
	}

	private void Check_AimProjectors()
	{
	}

	/// <summary>
	/// Unity calls Start once, before the first FixedUpdate of this component and after OnEnable.
	/// </summary>
	private void Start()
	{
	}

	public void Initialize()
	{
	}

	/// <summary>
	/// Unity calls this on the fixed physics step, not once per rendered frame, so the per-step
	/// trick checks belong here.
	/// </summary>
	private void FixedUpdate()
	{
	}

	public void InitializeTrickLists()
	{
	}

	public void CheckFixedUpdateTricks()
	{
	}

	public void CheckGroundedWheels()
	{
	}

	/// <summary>
	/// The result can range from 0 to wheelCollidersToWatch.Length.
	/// </summary>
	public int GetGroundedWheels()
	{
		return default(int);
	}

	public bool CheckAnyGroundedWheels()
	{
		return default(bool);
	}

	public void ToggleFrontLights()
	{
	}

	private void OnDayNightStateChanged(DayNightManager.DayNightState state)
	{
	}

	public void SetLightsOperationMode(CarLightsMode lightMode)
	{
	}

	public void SetFrontLights(bool state)
	{
	}

	public bool IsBraking()
	{
		return default(bool);
	}

	public bool IsReversing()
	{
		return default(bool);
	}

	/// <summary>
	/// Cycles through the GameplayCameras array in order.
	/// </summary>
	public void CicleTroughCameras()
	{
	}

	private void ChangeToCameraByIndex(int index)
	{
	}

	public void ChangeToCamera(GameplayCameraView cameraView)
	{
	}

	private void ChangeCameraMode(CamerasConfiguration cameraconf)
	{
	}

	private void CameraChangedMetric()
	{
	}

	public void PrepareInteriorView()
	{
	}

	public void PrepareExteriorView()
	{
	}

	/// <summary>
	/// Overrides CarStatus, so it runs wherever the base type is used to leave gameplay camera
	/// control.
	/// </summary>
	public override void ExitGameplayCamera()
	{
	}

	public override void EnterGameplayCamera()
	{
	}

	public override void ToggleCurrentCamera(bool activate)
	{
	}

	public override Camera GetCurrentCamera()
	{
		return null;
	}

	/// <summary>
	/// This delegate is static, so it is shared by every car and lasts across scene loads.
	/// Subscribers must remove their handler, or it stays referenced.
	/// </summary>
	public static Action<GameObject> OnCameraChanged;

	public AIM_CarInput carInput;

	public WheelCollider[] wheelCollidersToWatch;

	public bool allWheelsGrounded;

	/// <summary>
	/// Tricks that are updated on the physics step.
	/// </summary>
	private List<CarTricks> carTricks_FixedUpdate;

	private CarTricks_Distance carTrick_Distance;

	public Action<bool> FrontLightsChanged;

	public GameObject frontLights;

	/// <summary>
	/// Header only groups the following fields in the Unity inspector. It has no effect at runtime.
	/// </summary>
	[Header("Views configs")]
	public Transform cameraTarget;

	public GameObject InteriorMesh;

	public GameObject ExteriorMesh;

	public ConfigurableJoint interiorCameraJoint;

	public CamerasConfiguration[] GameplayCameras;

	/// <summary>
	/// Index into GameplayCameras.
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
