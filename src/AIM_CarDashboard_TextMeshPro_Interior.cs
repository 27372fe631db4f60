/*
 * Drives an in-car 3D dashboard. Each frame it reads speed, gear and normalized RPM from the
 * current car input, rewrites the speed and gear TextMeshPro labels only on change, and rotates
 * two needle transforms. The speed needle follows rigidbody speed as a fraction of gearMaxSpeed,
 * and the RPM needle follows normalized RPM. Both sweep up to angle_rpm degrees about local Z.
 * Units come from the player data, and a unit change forces the speed label to redraw.
 */
using BrireVio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AIM_CarDashboard_TextMeshPro_Interior : MonoBehaviour
{
	public void OnEnable()
	{
		UpdateUnits(ManagerDAO.Instance.PlayerInfo.units);
		ManagerDAO.Instance.PlayerInfo.UnitSystemChanged += OnUnitsChanged;
		_carLoader = ActionPhaseLogic.activeInstance;
		if (_carLoader == null)
			return;
		_carLoader.carInputManagerCB += CarInputChange;
	}

	public void OnDisable()
	{
		ManagerDAO.Instance.PlayerInfo.UnitSystemChanged -= OnUnitsChanged;
		if (_carLoader != null)
			_carLoader.NewCarInput -= CarInputChange;
	}

	private void Start()
	{
		// The rest rotation is captured once, and both needles are rotated relative to it each
		// frame. angle_rpm is the full-scale sweep.
		initLocalRot_rpm_Needle = rpm_Needle.localRotation;
		angle_rpm = 270f;
	}

	private void OnUnitsChanged(UnitSystem unitSystem)
	{
		// The flag forces the speed label to redraw in the new unit even when the rounded value is
		// unchanged.
		flagFromSettings = true;
		UpdateUnits(unitSystem);
	}

	public void CarInputChange(AIM_CarInput carinput)
	{
		_carInput = carinput;
		lastSpeed = -1;
		lastGear = int.MinValue;
	}

	private void Update()
	{
		if (_carInput != null)
			UpdateDashboardValues();
	}

	private void UpdateDashboardValues()
	{
		currentSpeed = Mathf.RoundToInt(Get_CurrentSpeed());
		if (currentSpeed != lastSpeed || flagFromSettings)
		{
			flagFromSettings = false;
			lastSpeed = currentSpeed;
			UpdateCurrentSpeedString(currentSpeed);
		}
		if (CheckGear())
			Update_CurrentGearString();
		// Clamp01 pins the needle at full scale once rigidbody speed exceeds gearMaxSpeed.
		currentSpeed_normalized = Mathf.Clamp01(_carInput.rigidbodyVelocity.magnitude / _carInput.gearMaxSpeed);
		// For example, a fraction of 0.5 turns the needle -135 degrees about local Z from the rest
		// rotation, and 1 turns it -270 degrees.
		speed_Neddle.localRotation = initLocalRot_rpm_Needle * Quaternion.Euler(0f, 0f, -angle_rpm * currentSpeed_normalized);
		rpm_Needle.localRotation = initLocalRot_rpm_Needle * Quaternion.Euler(0f, 0f, -angle_rpm * Get_Normalized_RPM());
	}

	private float Get_CurrentSpeed()
	{
		return _carInput.Speed(units);
	}

	private int Get_CurrentGear()
	{
		return _carInput.Gear();
	}

	private bool CheckGear()
	{
		currentGear = Get_CurrentGear();
		bool changed = currentGear != lastGear;
		lastGear = currentGear;
		return changed;
	}

	private void Update_CurrentGearString()
	{
		gear = AIM_CarInput.GearString(currentGear);
		gearLabel.text = gear;
	}

	private void UpdateCurrentSpeedString(int speed)
	{
		speedLabel_KM_1.text = speed.ToString();
	}

	private float Get_Normalized_RPM()
	{
		return _carInput.NormalizedRpm();
	}

	private void UpdateUnits(UnitSystem unitSystem)
	{
		units = unitSystem;
		speedUnitLabel.text = Conversor.GetSpeedUnitBySystem(units);
	}

	private AIM_CarInput _carInput;

	private ActionPhaseLogic _carLoader;

	private string[] numbers;

	private string[] numbers_gears;

	public TextMeshPro speedLabel_KM_1;

	public TextMeshPro speedUnitLabel;

	public TextMeshPro gearLabel;

	public Transform rpm_Needle;

	public Transform speed_Neddle;

	public int DashboardMaterialRenderQueue;

	private int currentSpeed;

	private float currentSpeed_normalized;

	private UnitSystem units;

	private int lastSpeed;

	private string gear;

	private int currentGear;

	private int lastGear;

	private Quaternion initLocalRot_rpm_Needle;

	private float angle_rpm;

	private bool flagFromSettings;
}
