using System;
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

	public int currentRadarLevel;

	/// <summary>
	/// The radar's cross-section, tinted through its property block.
	/// </summary>
	public UnityEngine.Renderer CrossSectionRenderer;

	public UnityEngine.MaterialPropertyBlock CrossSectionPropBlock = new UnityEngine.MaterialPropertyBlock();

	/// <summary>
	/// The scene's radar manager, whichever challenge manager awoke last.
	/// </summary>
	public new static RadarInGameManager Instance
	{
		get { return UnityEngine.Object.FindObjectOfType<RadarInGameManager>(); }
	}

	protected override void Start()
	{
	}

	protected override void PreStartChallenge()
	{
		this.SetUpRadars();
	}

	private void OnDisable()
	{
		for (int i = 0; i < this.radars.Length; i++)
		{
			RadarTrigger radar = this.radars[i];
			radar.RadarTriggered = (Action<RadarTrigger, float>)Delegate.Remove(radar.RadarTriggered, new Action<RadarTrigger, float>(this.OnRadarTriggered));
		}
	}

	private void OnNewMapSectorLoaded(Scenes scene)
	{
	}

	/// <summary>
	/// Every radar is shown and listened to, the readings start anew and the first radar is the
	/// current one; the course ends at the final waypoint.
	/// </summary>
	private void SetUpRadars()
	{
		this.OnDisable();
		this.radar_velocities = new float[this.radars.Length];
		for (int i = 0; i < this.radars.Length; i++)
		{
			RadarTrigger radar = this.radars[i];
			radar.RadarTriggered = (Action<RadarTrigger, float>)Delegate.Combine(radar.RadarTriggered, new Action<RadarTrigger, float>(this.OnRadarTriggered));
			radar.ToggleRadar(true);
		}
		this.TotalVelocity = 0f;
		this.currentRadarIndex = -1;
		this.NextRadar();
		this.finalTrigger.WaypointReached = base.EndChallenge;
	}

	private void NextRadar()
	{
		this.currentRadarIndex++;
		this.currentRadar = ((this.currentRadarIndex < this.radars.Length) ? this.radars[this.currentRadarIndex] : null);
		this.CurrentRadarChanged?.Invoke(this.currentRadar ? this.currentRadar.transform : this.finalTrigger.transform);
	}

	/// <summary>
	/// The radars count in their order: a radar passed before its turn reads nothing.
	/// </summary>
	private void OnRadarTriggered(RadarTrigger radar, float speed)
	{
		if (base.GetState() != ChallengeState.Playing || radar != this.currentRadar)
		{
			return;
		}
		this.radar_velocities[this.currentRadarIndex] = speed;
		this.TotalVelocity += speed;
		this.LastRadarVelocity = speed;
		this.LastRadarName = radar.name;
		this.NewRadarTriggered?.Invoke(this.TotalVelocity, speed, this.LastRadarName);
		this.NextRadar();
	}

	/// <summary>
	/// Won when every radar was passed and their speeds add up to the challenge's target.
	/// </summary>
	protected override void FinishChallenge(out bool success, out bool _rewardWithCurrency)
	{
		success = this.currentRadar == null && this.TotalVelocity >= (float)ManagerChallenges.Instance.GetChallenge(this.challengeID).target;
		_rewardWithCurrency = false;
	}

	public override void ConfigureSpawnPoint_ResetChallenge()
	{
		base.ConfigureSpawnPoint_ResetChallenge();
		this.SetUpRadars();
	}

	private void OnPanelShowed(NavScreen screen)
	{
	}

	protected override void CarStationary()
	{
	}

	public RadarTrigger GetCurentRadar()
	{
		return this.currentRadar;
	}
}
