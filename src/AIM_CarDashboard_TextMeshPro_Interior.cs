using BrireVio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Variant for a dashboard modelled in the car's interior: TextMeshPro draws as a mesh in the 3D
/// scene, not on a Canvas, and revs and speed move needle Transforms.
/// </summary>
public class AIM_CarDashboard_TextMeshPro_Interior : MonoBehaviour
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

	private void UpdateCurrentSpeedString(int speed)
	{
	}

	private float Get_Normalized_RPM()
	{
		return default(float);
	}

	private void UpdateUnits(UnitSystem unitSystem)
	{
	}

	private AIM_CarInput_Edys _carInput;

	private ActionPhaseLogic _carLoader;

	private string[] numbers;

	private string[] numbers_gears;

	public TextMeshPro speedLabel_KM_1;

	public TextMeshPro speedUnitLabel;

	public TextMeshPro gearLabel;

	public Transform rpm_Needle;

	public Transform speed_Neddle;

	/// <summary>
	/// Render queue value for the dashboard material, which sets its draw order against other
	/// transparent geometry in the cabin.
	/// </summary>
	public int DashboardMaterialRenderQueue;

	private int currentSpeed;

	private float currentSpeed_normalized;

	private UnitSystem units;

	private int lastSpeed;

	private string gear;

	private int currentGear;

	private int lastGear;

	/// <summary>
	/// Starting local rotation of the rpm needle, kept so a rev angle can be applied relative to
	/// it.
	/// </summary>
	private Quaternion initLocalRot_rpm_Needle;

	private float angle_rpm;

	private bool flagFromSettings;
}
