using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;

public partial class ChallengeInGameManager : WELDALOR.SceneSingleton<ChallengeInGameManager>
{
	public ChallengeID challengeID;

	public ChallengeType type;

	[SerializeField]
	private Scenes mapSector;

	[SerializeField]
	private Transform startPoint;

	[SerializeField]
	private float timeLineSpeed;

	[SerializeField]
	private PlayableDirector playableDirector;

	/// <summary>
	/// This is a static event shared by every challenge manager, and it reports the challenge ID
	/// with the new state.
	/// </summary>
	public static Action<ChallengeID, ChallengeState> ChallangeStateChanged;

	public Chronometer chronometer;

	protected ChallengeType challengeType;

	protected ChallengeState challengeState;

	private float carDragSaved;

	private Scenes startAdditiveScene;

	private UIBonification _rewardBonificationPopup;

	private ManagerScenes managerScenes;

	private ActionPhaseLogic actionPhaseLogic;

	private UINavigationManager navigationManager;

	private int _scenesLoaded;

	protected bool instanceCompleted;

	/// <summary>
	/// Other code can read this flag to tell a respawn apart from a normal start.
	/// </summary>
	public bool RespawningPlayer { get; set; }

	public bool IsRecord { get; set; }

	protected virtual void PreStartChallenge()
	{
	}

	protected virtual void StartChallenge()
	{
	}

	/// <summary>
	/// The base result is a failure that pays in currency. Subclasses set both out values to give
	/// the real outcome.
	/// </summary>
	protected virtual void FinishChallenge(out bool success, out bool _rewardWithCurrency)
	{
		success = false;
		// The crashable challenge keeps this currency default, and the radar challenge sets it to
		// false.
		_rewardWithCurrency = true;
	}

	protected virtual void CarStationary()
	{
	}

	protected virtual void ConfigureHUD()
	{
	}

	protected override void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void OnNewCarInput(AIM_CarInput carInput)
	{
	}

	public ChallengeType GetChallengeType()
	{
		return default(ChallengeType);
	}

	public ChallengeState GetState()
	{
		return default(ChallengeState);
	}

	protected virtual void InstantiateCar()
	{
	}

	protected virtual void CameraTravelling()
	{
	}

	public void InitClick()
	{
	}

	private void OnPlayableDirectorStopped(PlayableDirector playableDirector)
	{
	}

	private void DoEndTravelling()
	{
	}

	/// <summary>
	/// Each challenge type overrides this hook, while the base class supplies no behaviour of its
	/// own.
	/// </summary>
	private void DoPreStartChallenge()
	{
	}

	private System.Collections.IEnumerator PauseVehicle()
	{
		return null;
	}

	private System.Collections.IEnumerator WaitForGas()
	{
		return null;
	}

	protected virtual void ConfigureSpawnPoint_ActionPhase()
	{
	}

	/// <summary>
	/// The spawn point is repositioned before any non-player cars are destroyed. A reset leaves
	/// only the player's car in the scene.
	/// </summary>
	public virtual void ConfigureSpawnPoint_ResetChallenge()
	{
		// Both placement flags are false here, so the spawn keeps its configured position and does
		// not snap to a road or bridge deck.
		bool nearestRoad = default(bool);
		bool placeOnUpperLevelIfBridge = default(bool);
		CarFactory instance = CarFactory.GetInstance();
		ConfigureSpawnPoint_Position(nearestRoad, placeOnUpperLevelIfBridge);
		instance.DestroyAllNonPlayerCars();
	}

	/// <summary>
	/// Unlike the spawn-point reset, this overload moves the car only and leaves other cars in
	/// place.
	/// </summary>
	public virtual void ResetChallenge()
	{
		bool nearestRoad = default(bool);
		bool placeOnUpperLevelIfBridge = default(bool);
		ConfigureSpawnPoint_Position(nearestRoad, placeOnUpperLevelIfBridge);
	}

	private void AdditiveScenesUnloaded()
	{
	}

	private void AdditiveSceneLoaded(Scenes scene)
	{
	}

	public void EndChallenge()
	{
	}

	private void InterstitialRequestFailed(ManagerAds.InterstitialAdUnit adUnit)
	{
	}

	private void EndChallengeCallback()
	{
	}

	private void CheckRewardsHide(NavPopUp popUp)
	{
	}

	private System.Collections.IEnumerator BreakeCar()
	{
		return null;
	}

	private bool CheckScenesLoaded()
	{
		return default(bool);
	}
}
