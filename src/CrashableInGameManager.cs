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

	protected override void Start()
	{
	}

	protected override void PreStartChallenge()
	{
	}

	protected override void StartChallenge()
	{
	}

	private void OnDisable()
	{
	}

	private void OnCrashableTriggered(AIM_CrashableObject_ConnectedParent crashable)
	{
	}

	protected override void FinishChallenge(out bool success, out bool _rewardWithCurrency)
	{
		success = false;
		_rewardWithCurrency = true;
	}

	private bool IsLastChallengeCompleted()
	{
		return default(bool);
	}

	private void Update()
	{
	}

	private void OnPanelShowed(NavScreen screen)
	{
	}

	protected override void CarStationary()
	{
	}
}
