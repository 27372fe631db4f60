/// <summary>
/// Counts crashable objects hit before time runs out and compares the count against minCrashables.
/// </summary>
public class CrashableInGameManager : ChallengeInGameManager
{
	public int minCrashables;

	public int maxTime;

	public float TotalSeconds;

	public int TotalCrashed;

	/// <summary>
	/// Raised with the new running total each time TotalCrashed changes.
	/// </summary>
	public System.Action<int> TotalCrashedChanged;

	private UnityEngine.Transform playerCar;

	/// <summary>
	/// A prop of the challenge with the renderer its tint is drawn on.
	/// </summary>
	[System.Serializable]
	public class Crashable
	{
		public UnityEngine.Renderer CrashableRenderer;

		public UnityEngine.MaterialPropertyBlock CrashablePropBlock = new UnityEngine.MaterialPropertyBlock();
	}

	public Crashable[] crashables = new Crashable[0];

	/// <summary>
	/// The props to crash.
	/// </summary>
	public int TotalCrashables
	{
		get { return this.minCrashables; }
	}

	/// <summary>
	/// The scene's destruction manager, whichever challenge manager awoke last.
	/// </summary>
	public new static CrashableInGameManager Instance
	{
		get { return UnityEngine.Object.FindObjectOfType<CrashableInGameManager>(); }
	}

	protected override void Start()
	{
		AIM_CrashableObject_ConnectedParent.CrashableTriggered += this.OnCrashableTriggered;
	}

	protected override void PreStartChallenge()
	{
		this.TotalCrashed = 0;
		this.TotalSeconds = 0f;
	}

	protected override void StartChallenge()
	{
		this.TotalCrashedChanged?.Invoke(this.TotalCrashed);
	}

	private void OnDisable()
	{
		AIM_CrashableObject_ConnectedParent.CrashableTriggered -= this.OnCrashableTriggered;
	}

	/// <summary>
	/// Only props crashed while the challenge is played count.
	/// </summary>
	private void OnCrashableTriggered(AIM_CrashableObject_ConnectedParent crashable)
	{
		if (base.GetState() != ChallengeState.Playing)
		{
			return;
		}
		this.TotalCrashed++;
		this.TotalCrashedChanged?.Invoke(this.TotalCrashed);
	}

	/// <summary>
	/// Won when at least minCrashables were crashed within maxTime.
	/// </summary>
	protected override void FinishChallenge(out bool success, out bool _rewardWithCurrency)
	{
		success = this.TotalCrashed >= this.minCrashables && this.TotalSeconds <= (float)this.maxTime;
		_rewardWithCurrency = true;
	}

	private bool IsLastChallengeCompleted()
	{
		return default(bool);
	}

	/// <summary>
	/// The run ends once enough props are crashed or the time is up.
	/// </summary>
	private void Update()
	{
		if (base.GetState() != ChallengeState.Playing)
		{
			return;
		}
		this.TotalSeconds = this.chronometer.GetElapsedTime();
		if (this.TotalCrashed >= this.minCrashables || this.TotalSeconds >= (float)this.maxTime)
		{
			base.EndChallenge();
		}
	}

	private void OnPanelShowed(NavScreen screen)
	{
	}

	protected override void CarStationary()
	{
	}
}
