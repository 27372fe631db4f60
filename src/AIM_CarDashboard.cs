using BrireVio.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dashboard that draws speed, gear, distance and revs onto uGUI Text labels and a Slider.
/// </summary>
public class AIM_CarDashboard : MonoBehaviour
{
	public void OnEnable()
	{
	}

	public void OnDisable()
	{
	}

	private void Start()
	{
	}

	private void OnUnitsChanged()
	{
	}

	public void CarInputChange(AIM_CarInput carinput)
	{
	}

	private void Update()
	{
	}

	private void UpdateDashboardValues()
	{
	}

	private float Get_CurrentSpeed()
	{
		return default(float);
	}

	private int Get_CurrentGear()
	{
		return default(int);
	}

	private bool CheckGear()
	{
		return default(bool);
	}

	private void Update_CurrentGearString()
	{
	}

	/// <summary>
	/// The float result suits rpmSlider: a Slider's default range is 0 to 1, so a normalized value
	/// can be assigned without rescaling.
	/// </summary>
	private float Get_Normalized_RPM()
	{
		return default(float);
	}

	private bool CheckDistanceDriven()
	{
		return default(bool);
	}

	private void UpdateDistanceDriven()
	{
	}

	private void UpdateUnits(UnitSystem unitSystem)
	{
	}

	private AIM_CarInput _carInput;

	private ActionPhaseLogic _carLoader;

	public Text speedLabel;

	public Text speedUnitLabel;

	public Text gearLabel;

	public Text odometerLabel;

	public Text odometerUnitLabel;

	public Slider rpmSlider;

	/// <summary>
	/// Whole-number speed as shown on speedLabel, held separately from the float from
	/// Get_CurrentSpeed.
	/// </summary>
	private int currentSpeed;

	private ManagerPlayerData managerPlayerData;

	private PlayerInfo playerInfo;

	private UnitSystem units;

	private int lastSpeed;

	private string gear;

	private int currentGear;

	private int lastGear;

	private string distanceString;

	private float lastDistance;

	private float currentDistance;
}
