/*
 * Runs the scene's drive phase: it calls LoadTerritories and announces PlayMode on awake, spawns
 * the player's car from addressable prefabs, and keeps that car, its input and its status in
 * shared fields. The static NewGameState delegate carries pause, resume, start and play states to
 * listeners, and OnGameStateChange subscribes to it through the instance. Spawn coroutines wait
 * for async instantiation, place a secure area prefab at the car, then hand the car to
 * SetPlayerCar, which wires input, smoke and particles and raises GameStarted for the first car.
 * Pause, resume, the paint garage and respawn save and restore state and time scale through
 * lastGameState and timeScaleBeforePause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Audio.ManagerAudio;
using DigitalRuby.Tween;
using WELDALOR;
using EVP;
using Mirror;
using TMPro;
using UnityEngine;

public partial class ActionPhaseLogic : SceneSingleton<ActionPhaseLogic>
{
	/// <summary>
	/// Written by the pause, resume and garage calls; respawn reads it to choose which time scale
	/// to give back.
	/// </summary>
	public ActionPhaseLogic.GameState gameState { get; set; }

	/// <summary>
	/// A single slot: two pauses in a row save Paused over the state from before the first.
	/// </summary>
	public ActionPhaseLogic.GameState lastGameState { get; set; }

	/// <summary>
	/// Set from LevelManager's onLoadFinished; its numeric value picks the zones entry when the
	/// secure area is placed.
	/// </summary>
	public Zone currentZone { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		this.LoadTerritories();
		// Only listeners already subscribed at awake receive PlayMode.
		Action<ActionPhaseLogic.GameState> newGameState = ActionPhaseLogic.NewGameState;
		if (newGameState != null)
		{
			newGameState(ActionPhaseLogic.GameState.PlayMode);
		}
	}

	private void OnEnable()
	{
		if (Singleton<LevelManager>.Instance != null)
		{
			Singleton<LevelManager>.Instance.onLoadFinished += this.NewZoneLoaded;
		}
		// A car already in the scene is the player's car. (Singleton<>.Instance would make one.)
		CarStatus_ActionPhase carStatus = UnityEngine.Object.FindObjectOfType<CarStatus_ActionPhase>();
		if (carStatus)
		{
			this.SetPlayerCar(carStatus.gameObject);
		}
	}

	private void OnDisable()
	{
		if (Singleton<LevelManager>.Instance != null)
		{
			// Removed here so LevelManager keeps no handler on a disabled component.
			Singleton<LevelManager>.Instance.onLoadFinished -= this.NewZoneLoaded;
		}
		if (this.currentActionPhaseCarStatus)
		{
		}
		this.PauseAudio();
		// On disable, all audio is muted and onLevelFinished listeners learn the level has ended.
		Action levelFinished = this.onLevelFinished;
		if (levelFinished != null)
		{
			levelFinished();
		}
	}

	private void PauseAudio()
	{
		ManagerAudio.Instance.MuteAll();
	}

	private void SetPlayerHasDrive()
	{
		ManagerDAO.Instance.PlayerInfo.hasDrivenACar = true;
		// Saved at once, so Start's free drive runs at most once per saved profile.
		ManagerDAO.Instance.SavePlayerInfo();
	}

	private void Start()
	{
		// Example: option on and hasDrivenACar false, on a server or offline with
		// SpawnSelectedCarAtStart set, the selected car spawns; the flag is saved as true whether
		// or not the spawn ran.
		if (ScriptableObjectSingleton<GlobalOptions>.Instance.bSpawnSelectedCarAtStart && !ManagerDAO.Instance.PlayerInfo.hasDrivenACar)
		{
			if ((NetworkServer.active || GlobalOptions.offline) && this.SpawnSelectedCarAtStart)
			{
				Debug.Log(base.GetType().Name + " attempting to spawn the player's selected car for a free drive.");
				this.SpawnPlayerSecureSelectedCar(ManagerDAO.Instance.PlayerInfo.selectedCar);
			}
			this.SetPlayerHasDrive();
		}
	}

	private IEnumerator WaitForBeacons()
	{
		// Polls each frame until zoneBeacons is assigned.
		while (ActionPhaseLogic.activeInstance.zoneBeacons == null)
		{
			yield return null;
		}
		// PlayerBeacons() must return at least one entry; the camera follows the first beacon and
		// the vehicle above it.
		if (!(ActionPhaseLogic.activeInstance.zoneBeacons.PlayerBeacons()[0] == null))
		{
			GameObject playerBeacon = ActionPhaseLogic.activeInstance.zoneBeacons.PlayerBeacons()[0];
			VehicleCamera vcam = UnityEngine.Object.FindObjectOfType<VehicleCamera>();
			vcam.target = playerBeacon.transform;
			vcam.TargetCar = playerBeacon.GetComponentInParent<VehicleController>();
			vcam.ForceMove();
			vcam.enabled = true;
		}
		yield break;
	}

	private void NewZoneLoaded(Zone zone)
	{
		this.currentZone = zone;
	}

	public void DisableTrafficMode()
	{
		// Either traffic object may be missing; each is destroyed on its own.
		if (this.trafficSpawner)
		{
			UnityEngine.Object.Destroy(this.trafficSpawner.gameObject);
		}
		if (this.trafficMain)
		{
			UnityEngine.Object.Destroy(this.trafficMain.gameObject);
		}
	}

	public void SpawnPlayerSecureSelectedCar(CarID carID)
	{
		base.StartCoroutine(this.SecureSpawnCar(carID));
	}

	/// <summary>
	/// Same coroutine as the overload above, at CityPositionSpawnPoint, with the saved selected
	/// car.
	/// </summary>
	public void SpawnPlayerSecureSelectedCar()
	{
		base.StartCoroutine(this.SecureSpawnCar(ManagerDAO.Instance.PlayerInfo.selectedCar));
	}

	public void SpawnTransporterSecureCar()
	{
		// The transporter always uses the fixed ZeroAir car id.
		base.StartCoroutine(this.SecureSpawnCar(CarID.ZeroAir));
	}

	private IEnumerator SecureSpawnCar(CarID _carID)
	{
		yield return null;
		// The car id indexes playerCarsAddress, so that list's order must match CarID; a component
		// reference whose name contains PlayerCar must exist, and the first one is instantiated.
		SOComponentReferences currentCarAddress = LRAssetAccess.Singleton.playerCarsAddress[(int)_carID];
		var asynchLoadCarAddress = currentCarAddress.componentReferencesls.First((SOComponentReferences x) => x.componentName.Contains("PlayerCar")).componentPrefabReference.InstantiateAsync(this.CityPositionSpawnPoint.position, this.CityPositionSpawnPoint.rotation, null);
		// Result holds the new car object once IsDone is true.
		while (!asynchLoadCarAddress.IsDone)
		{
			yield return null;
		}
		// The protective area is placed wherever the new car ended up: the city spawn point.
		ActionPhaseLogic.activeInstance.LoadSecureCollider(asynchLoadCarAddress.Result.transform.position, asynchLoadCarAddress.Result.transform.rotation);
		ActionPhaseLogic.activeInstance.SetPlayerCar(asynchLoadCarAddress.Result);
		yield break;
	}

	public void SpawnSecureCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		base.StartCoroutine(this.SecureSpawnCar(carID, pos, rot));
	}

	private IEnumerator SecureSpawnCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		yield return null;
		SOComponentReferences currentCarAddress = LRAssetAccess.Singleton.playerCarsAddress[(int)carID];
		var asynchLoadCarAddress = currentCarAddress.componentReferencesls.First((SOComponentReferences x) => x.componentName.Contains("PlayerCar")).componentPrefabReference.InstantiateAsync(pos, rot, null);
		while (!asynchLoadCarAddress.IsDone)
		{
			yield return null;
		}
		// Unlike the city spawn, this one also waits to the end of the frame before placing the
		// area.
		yield return new WaitForEndOfFrame();
		ActionPhaseLogic.activeInstance.LoadSecureCollider(asynchLoadCarAddress.Result.transform.position, asynchLoadCarAddress.Result.transform.rotation);
		ActionPhaseLogic.activeInstance.SetPlayerCar(asynchLoadCarAddress.Result);
		yield break;
	}

	public void SetPlayerCar(GameObject car)
	{
		// True only if a car was already set; false marks the first car, which starts the game.
		bool gameStarted = this.PlayerCar;
		this.PlayerCar = car;
		// Input and status are found on the car or below its root, and stay null if absent.
		this.currentCarInput = car.GetComponentInChildren<AIM_CarInput>();
		this.currentActionPhaseCarStatus = car.GetComponentInChildren<CarStatus_ActionPhase>();
		if (this.aim_TireSmoke)
		{
			this.aim_TireSmoke.Initialize_TireSmoke(car.GetComponentInChildren<VehicleController>());
		}
		if (this.car_Particles)
		{
			this.car_Particles.Init();
		}
		Action<AIM_CarInput> newCarInput = this.NewCarInput;
		if (newCarInput != null)
		{
			newCarInput(this.currentCarInput);
		}
		// The first car in the scene starts the game.
		if (!gameStarted)
		{
			ActionPhaseLogic.NewGameState?.Invoke(ActionPhaseLogic.GameState.GameStarted);
		}
		// Every car set here is announced to the sound handler, not only the first.
		DRATAVIO.VALVAREX.Gameplay.HitableElements.DRATAVIO_SoundEventHandler.onCarWasInstantiated?.Invoke(car.transform);
	}

	private void LoadSecureCollider(Vector3 pos, Quaternion rot)
	{
		// One secure area at a time: the previous one is destroyed before the new one is made.
		if (this.secureCollider != null)
		{
			UnityEngine.Object.Destroy(this.secureCollider);
		}
		if (NetworkSceneManager.Singleton != null)
		{
			// Without NetworkSceneManager no area is made, and the old one is still gone.
			this.secureCollider = UnityEngine.Object.Instantiate<GameObject>(NetworkSceneManager.Singleton.zones[(int)this.currentZone].secureArea, pos, rot);
		}
	}

	public void RespawnCar(Vector3 pos, Quaternion rot)
	{
		base.StartCoroutine(this.ResetRigidBody(pos, rot));
	}

	private IEnumerator ResetRigidBody(Vector3 pos, Quaternion rot)
	{
		this.LoadSecureCollider(pos, rot);
		// Held inputs are cleared so the car doesn't drive off after the respawn; currentCarInput
		// must be set.
		ActionPhaseLogic.activeInstance.currentCarInput.accelerate = 0f;
		ActionPhaseLogic.activeInstance.currentCarInput.steer = 0f;
		ActionPhaseLogic.activeInstance.currentCarInput.handbrake = false;
		// Under a pause the time scale to give back is the one from before the pause.
		float ts = this.gameState == ActionPhaseLogic.GameState.Paused ? this.timeScaleBeforePause : Time.timeScale;
		// Example: paused with timeScaleBeforePause 1 and Time.timeScale 0 gives ts 1; unpaused at
		// 0.5 gives ts 0.5. Time stops for the one-frame wait so the car stays put while moved.
		Time.timeScale = 0f;
		yield return null;
		if (ActionPhaseLogic.activeInstance.PlayerCar)
		{
			// The car is put back where the respawn asks, at rest.
			ActionPhaseLogic.activeInstance.PlayerCar.transform.SetPositionAndRotation(pos, rot);
			foreach (Rigidbody rigidbody in ActionPhaseLogic.activeInstance.PlayerCar.GetComponentsInChildren<Rigidbody>())
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				// FreezeAll keeps the bodies still through the 2 s wait.
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			}
			// After 2 s time is restored and the bodies are freed, if the car is still there.
			TweenExtensions.WaitThen(new FloatTween(), 2.0.ToTimeSpan()).Start(delegate(ITween<float> param)
			{
				// A pause still open gets it back on its resume.
				if (this.gameState == ActionPhaseLogic.GameState.Paused)
				{
					this.timeScaleBeforePause = ts;
				}
				else
				{
					Time.timeScale = ts;
				}
				// Time is restored before this check, so it comes back even if the car is gone.
				if (ActionPhaseLogic.activeInstance == null || ActionPhaseLogic.activeInstance.PlayerCar == null)
				{
					return;
				}
				foreach (Rigidbody rigidbody2 in ActionPhaseLogic.activeInstance.PlayerCar.GetComponentsInChildren<Rigidbody>())
				{
					// Constraints go to None, not to any earlier setting.
					rigidbody2.constraints = RigidbodyConstraints.None;
				}
			});
		}
		yield break;
	}

	private void SpawnCar(CarID carID)
	{
		// Both SpawnCar overloads hand the spawn to NetworkSceneManager and do nothing without it.
		if (NetworkSceneManager.Singleton != null)
		{
			base.StartCoroutine(NetworkSceneManager.Singleton.SpawnCar(carID));
		}
	}

	private void SpawnCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		if (NetworkSceneManager.Singleton != null)
		{
			base.StartCoroutine(NetworkSceneManager.Singleton.SpawnCar(carID, pos, rot));
		}
	}

	public void LaunchGaragePaintTrigger()
	{
		// Play is paused while the paint garage is open; LaunchGaragePaintExit then returns to the
		// earlier state.
		this.lastGameState = this.gameState;
		// gameState changes here without NewGameState being raised; only the garage callbacks run.
		this.gameState = ActionPhaseLogic.GameState.Paused;
		// The field starts as an empty delegate, so the error appears only if it has been set to
		// null.
		Action garagePaintTriggered = this.GaragePaintTriggered;
		if (garagePaintTriggered != null)
		{
			garagePaintTriggered();
		}
		else
		{
			Debug.LogError("Garage Paint Camera has not been registered");
		}
	}

	public void LaunchGaragePaintExit()
	{
		// Restores the state saved by LaunchGaragePaintTrigger, again without raising
		// NewGameState.
		this.gameState = this.lastGameState;
		Action garagePaintExit = this.GaragePaintExit;
		if (garagePaintExit != null)
		{
			garagePaintExit();
		}
		else
		{
			Debug.LogError("GaragePaintExit has not been registered");
		}
	}

	private void DeleteLastCar()
	{
		if (this.currentCarInput)
		{
			// Destroys the object holding the input, which is the whole car only when the input
			// sits on the car's root.
			UnityEngine.Object.Destroy(this.currentCarInput.gameObject);
		}
	}

	public void AddBluePrintGroup(GameObject bluePrint)
	{
		if (this.blueprintsGroup == null)
		{
			// The list is created on the first add.
			this.blueprintsGroup = new List<GameObject>();
		}
		this.blueprintsGroup.Add(bluePrint);
	}

	public void RemoveBluePrintGroup(GameObject bluePrint)
	{
		// Called from BluePrintGroup.OnDestroy.
		this.blueprintsGroup.Remove(bluePrint);
	}

	public void ToggleBlueprints(bool state)
	{
		if (this.blueprintsGroup != null)
		{
			foreach (GameObject gameObject in this.blueprintsGroup)
			{
				gameObject.SetActive(state);
			}
		}
		// The requested state is kept even when no groups are registered.
		this.lastToggleBlueprints = state;
	}

	public void ToggleChallengeEntryPoints(bool state)
	{
		if (!this.challengeEntryPointGroup)
		{
			return;
		}
		this.challengeEntryPointGroup.SetActive(state);
	}

	public void SetChallengeMode(ChallengeType challengeType)
	{
		// Any type but Checkpoint destroys the checkpoint group and Checkpoint turns it on.
		// Example: Classic destroys it, so GetChallengeType returns Classic from then on, even
		// after a later Checkpoint call.
		if (challengeType != ChallengeType.Checkpoint && this.checkpointModeGroup)
		{
			UnityEngine.Object.Destroy(this.checkpointModeGroup);
		}
		if (challengeType == ChallengeType.Checkpoint && this.checkpointModeGroup)
		{
			this.checkpointModeGroup.SetActive(true);
		}
	}

	public ChallengeType GetChallengeType()
	{
		// The mode is inferred only from whether the checkpoint group still exists.
		if (this.checkpointModeGroup)
		{
			return ChallengeType.Checkpoint;
		}
		return ChallengeType.Classic;
	}

	public void PauseGame()
	{
		this.lastGameState = this.gameState;
		this.gameState = ActionPhaseLogic.GameState.Paused;
		// The drive stops; the time scale it ran at comes back on the resume.
		this.timeScaleBeforePause = TimeManager.Instance.GetTimeScale();
		TimeManager.Instance.SetTimeScale(0f);
		Action<ActionPhaseLogic.GameState> newGameState = ActionPhaseLogic.NewGameState;
		if (newGameState != null)
		{
			newGameState(ActionPhaseLogic.GameState.Paused);
		}
	}

	public void ResumePause()
	{
		// Resuming restores the state that PauseGame kept.
		this.gameState = this.lastGameState;
		// Example: PauseGame at scale 1 sets 0 and keeps 1; ResumePause sets 1 back and raises the
		// restored state, such as PlayMode.
		TimeManager.Instance.SetTimeScale(this.timeScaleBeforePause);
		Action<ActionPhaseLogic.GameState> newGameState = ActionPhaseLogic.NewGameState;
		if (newGameState != null)
		{
			newGameState(this.gameState);
		}
	}

	/// <summary>
	/// Static, so listeners stay subscribed beyond this scene instance until they remove
	/// themselves.
	/// </summary>
	public static Action<ActionPhaseLogic.GameState> NewGameState;

	/// <summary>
	/// The same listeners as NewGameState, reached through the scene's instance.
	/// </summary>
	public event Action<ActionPhaseLogic.GameState> OnGameStateChange
	{
		add { ActionPhaseLogic.NewGameState += value; }
		remove { ActionPhaseLogic.NewGameState -= value; }
	}

	/// <summary>
	/// The scene singleton's instance, used by other components to reach this one.
	/// </summary>
	public static ActionPhaseLogic activeInstance
	{
		get { return instance; }
	}

	public bool SpawnSelectedCarAtStart;

	/// <summary>
	/// Where SpawnPlayerSecureSelectedCar and SpawnTransporterSecureCar place the car.
	/// </summary>
	public Transform CityPositionSpawnPoint;

	public VehicleCamera vehicleCamera;

	public Transform lightDayTransform;

	public AIM_Time aim_time;

	public ZoneBeacons zoneBeacons;

	[Header("Traffic")]
	public GameObject trafficSpawner;

	public GameObject trafficMain;

	[HideInInspector]
	public AIM_CarInput currentCarInput;

	/// <summary>
	/// Set by SetPlayerCar; whether it was already set decides if GameStarted is raised.
	/// </summary>
	public GameObject PlayerCar;

	[HideInInspector]
	public CarStatus_ActionPhase currentActionPhaseCarStatus;

	[Header("Challenges")]
	public GameObject challengeEntryPointGroup;

	private List<GameObject> blueprintsGroup;

	public GameObject checkpointModeGroup;

	private bool lastToggleBlueprints;

	[Header("Smoke")]
	public AIM_TireSmoke aim_TireSmoke;

	[Header("Particles")]
	public CarParticles car_Particles;

	[Header("Audio")]
	public Music_AudioEvent gameMusic;

	[Header("Debug Test Drive")]
	public string DebugTestDriveName;

	public static int detectPlayerLayer;

	public Action<AIM_CarInput> NewCarInput;

	/// <summary>
	/// Raised when the play scene ends (this component is disabled).
	/// </summary>
	public Action onLevelFinished;

	public Action GaragePaintTriggered = delegate()
	{
	};

	public Action GaragePaintExit = delegate()
	{
	};

	private GameObject secureCollider;

	/// <summary>
	/// Given back by ResumePause; stays 1 until the first pause.
	/// </summary>
	private float timeScaleBeforePause = 1f;

	public enum GameState
	{
		PlayMode,
		ChallengeMode,
		Paused,
		GameStarted
	}
}
