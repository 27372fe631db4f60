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

	private LevelManager managerScenes;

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
		base.Awake();
		this.chronometer = new Chronometer();
		this.challengeType = this.type;
		this.actionPhaseLogic = ActionPhaseLogic.activeInstance;
		this.navigationManager = UINavigationManager.Instance;
	}

	protected virtual void Start()
	{
	}

	private void OnEnable()
	{
		if (this.actionPhaseLogic)
		{
			this.actionPhaseLogic.NewCarInput += this.OnNewCarInput;
		}
	}

	private void OnDisable()
	{
		if (this.actionPhaseLogic)
		{
			this.actionPhaseLogic.NewCarInput -= this.OnNewCarInput;
		}
	}

	/// <summary>
	/// A car spawned for the challenge waits at the start until the player gives gas.
	/// </summary>
	private void OnNewCarInput(AIM_CarInput carInput)
	{
		if (this.challengeState == ChallengeState.WaitForGas)
		{
			base.StartCoroutine(this.PauseVehicle());
		}
	}

	public ChallengeType GetChallengeType()
	{
		return this.challengeType;
	}

	public ChallengeState GetState()
	{
		return this.challengeState;
	}

	private void SetState(ChallengeState state)
	{
		this.challengeState = state;
		ChallangeStateChanged?.Invoke(this.challengeID, state);
	}

	protected virtual void InstantiateCar()
	{
		this.ConfigureSpawnPoint_ActionPhase();
	}

	protected virtual void CameraTravelling()
	{
		if (this.playableDirector)
		{
			this.playableDirector.stopped += this.OnPlayableDirectorStopped;
			this.playableDirector.Play();
			return;
		}
		this.DoEndTravelling();
	}

	/// <summary>
	/// The player takes the challenge at its entry point: the free drive gives way to the
	/// challenge, the car is placed at the start and the camera travels the course.
	/// </summary>
	public void InitClick()
	{
		// The challenge taken is the scene's running challenge from now on.
		base.Awake();
		this.SetState(ChallengeState.TravellingCam);
		this.actionPhaseLogic.gameState = ActionPhaseLogic.GameState.ChallengeMode;
		ActionPhaseLogic.NewGameState?.Invoke(ActionPhaseLogic.GameState.ChallengeMode);
		this.actionPhaseLogic.ToggleChallengeEntryPoints(false);
		this.actionPhaseLogic.ToggleBlueprints(false);
		this.InstantiateCar();
		this.CameraTravelling();
	}

	private void OnPlayableDirectorStopped(PlayableDirector playableDirector)
	{
		playableDirector.stopped -= this.OnPlayableDirectorStopped;
		this.DoEndTravelling();
	}

	/// <summary>
	/// The challenge's intro shows (when the scene's navigation holds it) and the challenge goes on
	/// once it is hidden.
	/// </summary>
	private void DoEndTravelling()
	{
		this.SetState(ChallengeState.PreChallenge);
		this.ConfigureHUD();
		UIChallengeIntro intro = this.navigationManager ? this.navigationManager.ShowPopUp<UIChallengeIntro>() : null;
		if (intro == null)
		{
			this.DoPreStartChallenge();
			return;
		}
		intro.SetupIntro(this.challengeType);
		UINavigationManager.PopUpHidden += this.OnIntroHidden;
	}

	private void OnIntroHidden(NavPopUp popUp)
	{
		if (popUp is UIChallengeIntro)
		{
			UINavigationManager.PopUpHidden -= this.OnIntroHidden;
			UIPreChallenge preChallenge = this.navigationManager.GetPopUp<UIPreChallenge>();
			if (preChallenge == null)
			{
				this.DoPreStartChallenge();
				return;
			}
			// Its start button goes on with the challenge.
			this.navigationManager.ShowPopUp(preChallenge);
		}
	}

	/// <summary>
	/// Each challenge type prepares its run in PreStartChallenge; then the car waits for gas.
	/// </summary>
	public void DoPreStartChallenge()
	{
		this.PreStartChallenge();
		base.StartCoroutine(this.WaitForGas());
	}

	/// <summary>
	/// Holds the car still at the start: no input is carried into the challenge.
	/// </summary>
	private System.Collections.IEnumerator PauseVehicle()
	{
		yield return null;
		AIM_CarInput carInput = this.actionPhaseLogic.currentCarInput;
		if (carInput)
		{
			carInput.accelerate = 0f;
			carInput.steer = 0f;
		}
	}

	/// <summary>
	/// The challenge and its clock start when the player gives gas.
	/// </summary>
	private System.Collections.IEnumerator WaitForGas()
	{
		this.SetState(ChallengeState.WaitForGas);
		yield return this.PauseVehicle();
		yield return new WaitUntil(() => this.actionPhaseLogic.currentCarInput && this.actionPhaseLogic.currentCarInput.accelerate > 0f);
		this.chronometer.Start();
		this.SetState(ChallengeState.Playing);
		this.StartChallenge();
	}

	protected virtual void ConfigureSpawnPoint_ActionPhase()
	{
		this.ConfigureSpawnPoint_Position(false, false);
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

	/// <summary>
	/// Ends the run: the result is saved (a new best score only when it beats the saved one), a
	/// first win pays the challenge's currency and counts toward the car it unlocks.
	/// </summary>
	public void EndChallenge()
	{
		if (this.challengeState != ChallengeState.Playing)
		{
			return;
		}
		this.chronometer.Stop();
		bool success;
		bool rewardWithCurrency;
		this.FinishChallenge(out success, out rewardWithCurrency);
		ChallengeInfo challengeInfo = ManagerChallenges.Instance.GetChallenge(this.challengeID);
		ChallengeInfo_DAO record = challengeInfo.challengePersistentData.challengeInfoDAO;
		float score = this.chronometer.GetElapsedTime();
		this.IsRecord = success && (!record.completed || score < record.score);
		if (this.IsRecord)
		{
			record.score = score;
		}
		if (success && !record.completed)
		{
			if (rewardWithCurrency)
			{
				ManagerDAO.Instance.PlayerInfo.totalCurrency += challengeInfo.currencyReward;
				ManagerDAO.Instance.SavePlayerInfo();
			}
			ManagerChallenges.Instance.SetChallengeCompleted(challengeInfo);
		}
		challengeInfo.challengePersistentData.SetDataToFileAndCloud();
		// A serie run won keeps its time and the stars the time earns, and completes the serie.
		SerieInfo serie = ManagerSeries.Instance.currentSerie;
		int stars = 0;
		if (serie != null && success)
		{
			stars = score <= serie.serie.three_starsTime ? 3 : score <= serie.serie.two_starsTime ? 2 : score <= serie.serie.one_starsTime ? 1 : 0;
			serie.SetBestScore(score, stars);
			serie.SetCompleted();
		}
		this.SetState(ChallengeState.PostChallenge);
		// The result screen, when the scene's navigation holds it.
		UIPostChallenge result = this.navigationManager ? this.navigationManager.GetPopUp<UIPostChallenge>() : null;
		if (result)
		{
			this.navigationManager.ShowPopUp(result);
			result.OnCloseCallback = () => ManagerPopups.Instance.ShowPopupIfNeeded(PopupsQuery.Placements.challenge_ends);
			result.ResetChallenge();
			result.ConfigurePostChallenge(success);
			if (serie != null)
			{
				result.ConfigurePostChallengeSeries(success, score, stars);
			}
		}
		base.StartCoroutine(this.BreakeCar());
		this.EndChallengeCallback();
	}

	private void InterstitialRequestFailed(ManagerAds.InterstitialAdUnit adUnit)
	{
	}

	/// <summary>
	/// Back to the free drive: the entry points and blueprints come back.
	/// </summary>
	private void EndChallengeCallback()
	{
		this.actionPhaseLogic.gameState = ActionPhaseLogic.GameState.PlayMode;
		ActionPhaseLogic.NewGameState?.Invoke(ActionPhaseLogic.GameState.PlayMode);
		this.actionPhaseLogic.ToggleChallengeEntryPoints(true);
		this.actionPhaseLogic.ToggleBlueprints(true);
	}

	private void CheckRewardsHide(NavPopUp popUp)
	{
	}

	/// <summary>
	/// Slows the car to a stop after the finish, then gives it back its drag.
	/// </summary>
	private System.Collections.IEnumerator BreakeCar()
	{
		Rigidbody body = this.actionPhaseLogic.PlayerCar ? this.actionPhaseLogic.PlayerCar.GetComponentInChildren<Rigidbody>() : null;
		if (body == null)
		{
			yield break;
		}
		this.carDragSaved = body.drag;
		body.drag = 1f;
		yield return new WaitForSeconds(1.2f);
		this.SetState(ChallengeState.CarStationary);
		this.CarStationary();
		body.drag = this.carDragSaved;
	}

	private bool CheckScenesLoaded()
	{
		return default(bool);
	}
}
