/*
 * Drives a car dashboard built from UI Text labels and an RPM slider. Each frame it polls the
 * current car input for speed, gear and normalized RPM, and the player data for total meters
 * driven, and rewrites the speed, gear and odometer labels only when their values change. The unit
 * system comes from the player data and is refreshed through its UnitSystemChanged event. The car
 * input arrives through the active ActionPhaseLogic's callback, and until it does Update draws
 * nothing.
 */
using BrireVio.Utils;
using UnityEngine;
using UnityEngine.UI;

public class AIM_CarDashboard : MonoBehaviour
{
	public void OnEnable()
	{
		// Units are applied before the car loader check, so the unit labels are filled even when
		// no ActionPhaseLogic is active.
		managerPlayerData = ManagerDAO.Instance;
		playerInfo = managerPlayerData.PlayerInfo;
		playerInfo.UnitSystemChanged += OnUnitsChanged;
		UpdateUnits(playerInfo.units);
		_carLoader = ActionPhaseLogic.activeInstance;
		// With no active loader nothing is subscribed, so _carInput stays null and Update skips
		// drawing.
		if (_carLoader == null)
			return;
		_carLoader.carInputManagerCB += CarInputChange;
	}

	public void OnDisable()
	{
		playerInfo.UnitSystemChanged -= OnUnitsChanged;
		if (_carLoader != null)
			_carLoader.NewCarInput -= CarInputChange;
	}

	private void Start()
	{
	}

	private void OnUnitsChanged(UnitSystem unitSystem)
	{
		UpdateUnits(unitSystem);
	}

	public void CarInputChange(AIM_CarInput carinput)
	{
		_carInput = carinput;
		// These sentinels make the next frame redraw speed and gear for the newly supplied car.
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
		// Rounding means the label changes only when the shown integer does; for example, 41.6 and
		// 42.4 both display 42.
		currentSpeed = Mathf.RoundToInt(Get_CurrentSpeed());
		if (currentSpeed != lastSpeed)
		{
			lastSpeed = currentSpeed;
			speedLabel.text = currentSpeed.ToString();
		}
		if (CheckGear())
			Update_CurrentGearString();
		rpmSlider.value = Get_Normalized_RPM();
		if (CheckDistanceDriven())
			UpdateDistanceDriven();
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
		// lastGear is stored every call, so a shift reports true for exactly one frame.
		bool changed = currentGear != lastGear;
		lastGear = currentGear;
		return changed;
	}

	private void Update_CurrentGearString()
	{
		gear = AIM_CarInput.GearString(currentGear);
		gearLabel.text = gear;
	}

	private float Get_Normalized_RPM()
	{
		return _carInput.NormalizedRpm();
	}

	private bool CheckDistanceDriven()
	{
		currentDistance = playerInfo.totalMetersDriven;
		return currentDistance != lastDistance;
	}

	private void UpdateDistanceDriven()
	{
		lastDistance = currentDistance;
		distanceString = Conversor.FromMettersTotUnit(units, currentDistance).ToString("0.0");
		odometerLabel.text = distanceString;
	}

	private void UpdateUnits(UnitSystem unitSystem)
	{
		units = unitSystem;
		speedUnitLabel.text = Conversor.GetSpeedUnitBySystem(units);
		odometerUnitLabel.text = Conversor.GetDistanceUnitBySystem(units);
		// Setting -1 marks both caches stale, so the next frame redraws speed and odometer in the
		// new unit.
		lastSpeed = -1;
		lastDistance = -1f;
	}

	private AIM_CarInput _carInput;

	private ActionPhaseLogic _carLoader;

	public Text speedLabel;

	public Text speedUnitLabel;

	public Text gearLabel;

	public Text odometerLabel;

	public Text odometerUnitLabel;

	public Slider rpmSlider;

	private int currentSpeed;

	private ManagerDAO managerPlayerData;

	private PlayerInfo_DAO playerInfo;

	private UnitSystem units;

	private int lastSpeed;

	private string gear;

	private int currentGear;

	private int lastGear;

	private string distanceString;

	private float lastDistance;

	private float currentDistance;
}
