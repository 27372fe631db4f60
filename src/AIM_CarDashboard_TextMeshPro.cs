/*
 * Drives a car dashboard that shows speed as three TextMeshPro digit labels, alongside gear,
 * odometer and an RPM slider. Each frame it polls the car input and the player's total meters
 * driven, and rewrites labels only on change. Start builds a table of digit strings for the speed
 * digits to index into, and Update waits until that table exists. A unit change sets
 * flagFromSettings, which forces the next speed redraw, and clears the cached distance so the
 * odometer reformats.
 */
using BrireVio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;



public class AIM_CarDashboard_TextMeshPro : MonoBehaviour
{
	public void OnEnable()
	{
		managerPlayerData = ManagerDAO.Instance;
		playerInfo = managerPlayerData.PlayerInfo;
		playerInfo.UnitSystemChanged += OnUnitsChanged;
		UpdateUnits(playerInfo.units);
		ActionPhaseLogic carLoader = ActionPhaseLogic.activeInstance;
		if (carLoader == null)
			return;
		carLoader.carInputManagerCB += CarInputChange;
	}

	public void OnDisable()
	{
		playerInfo.UnitSystemChanged -= OnUnitsChanged;
		if (ActionPhaseLogic.activeInstance != null)
			ActionPhaseLogic.activeInstance.NewCarInput -= CarInputChange;
	}

	private void Start()
	{
		// The ten digit strings are built once, so each speed redraw indexes this table instead of
		// formatting numbers.
		numbers = new string[10];
		for (int i = 0; i < numbers.Length; i++)
			numbers[i] = i.ToString();
	}

	private void OnUnitsChanged(UnitSystem unitSystem)
	{
		// UpdateUnits here leaves lastSpeed untouched, so this flag makes the digits redraw even
		// when the rounded speed in the new unit equals the old value.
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
		// numbers is assigned in Start, so this guard skips any frame before Start has run.
		if (_carInput != null && numbers != null)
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
		// Clamping to 0..999 keeps every index inside the ten-entry table. For example, 87 gives
		// indexes 0, 8 and 7, 1200 shows 999, and a negative speed shows 000.
		speed = Mathf.Clamp(speed, 0, 999);
		index1 = speed / 100;
		index2 = speed / 10 % 10;
		index3 = speed % 10;
		speedLabel_KM_1.text = numbers[index1];
		speedLabel_KM_2.text = numbers[index2];
		speedLabel_KM_3.text = numbers[index3];
		// Leading zeros are dimmed with DisabledColor. At 87 the hundreds digit is dimmed and the
		// other two use BaseColor, and the units digit is always BaseColor.
		speedLabel_KM_1.color = speed >= 100 ? BaseColor : DisabledColor;
		speedLabel_KM_2.color = speed >= 10 ? BaseColor : DisabledColor;
		speedLabel_KM_3.color = BaseColor;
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
		// A -1 lets the next CheckDistanceDriven report a change, so the odometer is reformatted
		// in the new unit.
		lastDistance = -1f;
	}

	private AIM_CarInput _carInput;

	private string[] numbers;

	public TextMeshProUGUI speedLabel_KM_1;

	public TextMeshProUGUI speedLabel_KM_2;

	public TextMeshProUGUI speedLabel_KM_3;

	public TextMeshProUGUI speedUnitLabel;

	public TextMeshProUGUI gearLabel;

	public TextMeshProUGUI odometerLabel;

	public TextMeshProUGUI odometerUnitLabel;

	public Slider rpmSlider;

	public Color BaseColor;

	public Color DisabledColor;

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

	private int index1;

	private int index2;

	private int index3;

	private bool flagFromSettings;
}
