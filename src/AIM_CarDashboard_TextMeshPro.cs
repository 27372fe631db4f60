using BrireVio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Variant that draws onto TextMeshProUGUI labels, which sit on a UI Canvas rather than in the 3D
/// scene.
/// </summary>
public class AIM_CarDashboard_TextMeshPro : MonoBehaviour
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

	private AIM_CarInput_Edys _carInput;

	private string[] numbers;

	/// <summary>
	/// Three separate speed labels, one per digit place, each paired with index1, index2 or index3
	/// below.
	/// </summary>
	public TextMeshProUGUI speedLabel_KM_1;

	public TextMeshProUGUI speedLabel_KM_2;

	public TextMeshProUGUI speedLabel_KM_3;

	public TextMeshProUGUI speedUnitLabel;

	public TextMeshProUGUI gearLabel;

	public TextMeshProUGUI odometerLabel;

	public TextMeshProUGUI odometerUnitLabel;

	public Slider rpmSlider;

	/// <summary>
	/// Colour pair for the digit labels, so unused leading places can be dimmed rather than hidden.
	/// </summary>
	public Color BaseColor;

	public Color DisabledColor;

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

	private int index1;

	private int index2;

	private int index3;

	private bool flagFromSettings;
}
