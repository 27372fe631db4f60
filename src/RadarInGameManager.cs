/// <summary>
/// Tracks speed at each radar in order, and finalTrigger marks the end of the course.
/// </summary>
public class RadarInGameManager : ChallengeInGameManager
{
	public float TotalVelocity { get; private set; }

	public float LastRadarVelocity { get; private set; }

	public string LastRadarName { get; private set; }

	public RadarTrigger[] radars;

	/// <summary>
	/// Holds one reading per radar, indexed in the same order as radars.
	/// </summary>
	private float[] radar_velocities;

	private RadarTrigger currentRadar;

	private int currentRadarIndex;

	public AIM_WaypointFinal finalTrigger;

	private UnityEngine.Transform playerCar;

	/// <summary>
	/// Arguments are the total velocity, the last radar velocity and the last radar name.
	/// </summary>
	public System.Action<float, float, string> NewRadarTriggered;

	public System.Action<UnityEngine.Transform> CurrentRadarChanged;

	protected override void Start()
	{
	}

	protected override void PreStartChallenge()
	{
	}

	private void OnDisable()
	{
	}

	private void OnNewMapSectorLoaded(Scenes scene)
	{
	}

	private void SetUpRadars()
	{
	}

	private void NextRadar()
	{
	}

	private void OnRadarTriggered(RadarTrigger radar, float speed)
	{
	}

	protected override void FinishChallenge(out bool success, out bool _rewardWithCurrency)
	{
		success = false;
		// A radar challenge never rewards with currency by default.
		_rewardWithCurrency = false;
	}

	public override void ConfigureSpawnPoint_ResetChallenge()
	{
	}

	private void OnPanelShowed(NavScreen screen)
	{
	}

	protected override void CarStationary()
	{
	}

	public RadarTrigger GetCurentRadar()
	{
		return null;
	}
}
