/*
 * Runs the transporter mode: the cargo counts for the current mode and scene, the HUD, the beacon,
 * the chronometer, and the decision between success and loss. LoadThings waits until the pack
 * container and the canvases exist. It then fills logQuantity, boxQuantity and barrelQuantity from
 * the territory's packs flags. Init wires the pack controller. After that, TransporterPack,
 * TransporterItem and TransporterDeliveryPoint change the shared public counters directly. The
 * delivery point reaches CompleteMission by message, and a missionAmount of zero there ends the
 * run as a success. UnloadThings and ResetChallenge undo the setup.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class TransporterManager : Singleton<TransporterManager>
{
	public enum transporterPack
	{
		LogSmall = 0,
		LogBig = 1,
		BarrelSmall = 2,
		BarrelBig = 3,
		BoxSmall = 4,
		BoxBig = 5,
		BarrelSerie = 6
	}

	public enum SpawnCarType
	{
		startPoint = 0,
		packPoint = 1
	}

	/// <summary>
	/// Upper limit that TransporterPack clamps amount to after each pickup.
	/// </summary>
	public int amountToComplete;

	public bool transporterInit;

	public TransporterPackController packController;

	public TransporterDeliveryPoint deliveryPoint;

	public Transform startPoint;

	public Transform finishPoint;

	/// <summary>
	/// Items counted since the last bonus. Each is turned into 300 of bonusReward and the count is
	/// then zeroed.
	/// </summary>
	public int amount;

	/// <summary>
	/// While true, TransporterPack triggers do nothing; TransporterItem sets it back to false.
	/// </summary>
	public bool filled;

	/// <summary>
	/// Deliveries still open. Each TransporterItem adds one in Start and removes one on pickup, and
	/// a full HUD bar in TransporterPack removes one. CompleteMission treats zero as success.
	/// </summary>
	public int missionAmount;

	/// <summary>
	/// Reset to 500 on every LoadThings and shown in the toast.
	/// </summary>
	public int reward;

	public int bonusReward;

	public int logValue;

	public int BoxValue;

	public int BarrelValue;

	/// <summary>
	/// Cargo counts set by LoadThings. TransporterPackController.ShowPacks reads them to decide
	/// which LOG, BOX and BARREL models the truck shows.
	/// </summary>
	public int logQuantity;

	public int boxQuantity;

	public int barrelQuantity;

	/// <summary>
	/// Raised by TransporterPack.Start for each pack placed: big logs and big boxes add 2, the
	/// others add 1.
	/// </summary>
	public int logBonnusQuantity;

	public int boxBonusQuantity;

	public int barrelBonnusQuantity;

	[Header("UI Elements")]
	public Image hudFill;

	public TextMeshProUGUI lbAmount;

	public Canvas hudCanvas;

	public TextMeshProUGUI lbChrono;

	public Canvas firstTimeGo;

	public Canvas firstTimeBack;

	public Canvas cargoLost;

	public GameObject lbBonusTitle;

	public Chronometer chronometer;

	/// <summary>
	/// True only in TransporterChallenge mode. While it is set, a full bar or an item pickup does
	/// not start a new mission.
	/// </summary>
	public bool inChallenge;

	/// <summary>
	/// Update fails the run for BarrelSerie cargo when the car ends up flipped.
	/// </summary>
	public transporterPack selectedType;

	public GameObject packInstance;

	private ActionPhaseLogic actionPhaseLogic;

	public CarID previousCarID;

	public Beacon beacon;

	public CanvasGroup incrementCanvasGroup;

	public TextMeshProUGUI lbIncrement;

	private RectTransform incrementRT;

	private Vector2 origPos;

	/// <summary>
	/// The toast animation currently running. A new toast completes it before starting its own.
	/// </summary>
	private Sequence toastSeq;

	/// <summary>
	/// Chooses between the bonus text and the plain reward text in AnimateToast; ResetChallenge
	/// sets it back to false.
	/// </summary>
	private bool isBonus;

	/// <summary>
	/// RT, CG and origPosRT are captured on the first AnimateToast call and reused after that.
	/// </summary>
	private RectTransform RT;

	private CanvasGroup CG;

	private Vector2 origPosRT;

	private Canvas canvasItem;

	/// <summary>
	/// The rigidbody drag from before BreakeCar set it to 1; UnbrakeCar puts it back.
	/// </summary>
	private float carDragSaved;

	private void Start()
	{
		actionPhaseLogic = FindObjectOfType<ActionPhaseLogic>();
		// Cached here and passed to AnimateToast by CompleteMission.
		incrementRT = incrementCanvasGroup.GetComponent<RectTransform>();
	}

	public void Init()
	{
		// A reset run left the packs off.
		packInstance.SetActive(value: true);
		// Added on first use, so the InitPacks call below always finds a controller.
		if (packInstance.GetComponent<TransporterPackController>() == null)
		{
			packInstance.AddComponent<TransporterPackController>();
		}
		canvasItem = canvasItem ?? actionPhaseLogic.pickUpPack.transform.parent.GetComponent<Canvas>();
		chronometer.toggelLossHighlight = false;
		WatchMission();
		// InitPacks rebuilds the pack list from every TransporterPack under the container,
		// inactive ones included.
		packInstance.GetComponent<TransporterPackController>().InitPacks();
	}

	private void Update()
	{
		// Fails the run when the cargo is BarrelSerie, the player car is flipped, and its
		// lastVelocity is below its actualRotation.
		if (selectedType == transporterPack.BarrelSerie && ActionPhaseLogic.activeInstance.PlayerCarController.isFlipped && ActionPhaseLogic.activeInstance.PlayerCarController.lastVelocity < ActionPhaseLogic.activeInstance.PlayerCarController.actualRotation)
		{
			UIManager.Instance.ShowBanner(UIManager.Instance.Playmode + "_CHALLENGE_FAILED_CARGO_OUT");
			// The loss plays clip slot 4 through the event that normally plays slot 1. Slot 1 is
			// swapped, played and then restored, so other failures keep their usual sound.
			AudioClip failedChallengeClip = Audio.ManagerAudio.ManagerAudio.Instance.challengeStateFXClips[1].clip;
			Audio.ManagerAudio.ManagerAudio.Instance.challengeStateFXClips[1].clip = Audio.ManagerAudio.ManagerAudio.Instance.challengeStateFXClips[4].clip;
			Audio.ManagerAudio.ManagerAudio.Instance.PlayEventChallengeStateFX(Audio.ManagerAudio.ChallengeStateFX_AudioEvent.failedChallengeAlt);
			Audio.ManagerAudio.ManagerAudio.Instance.challengeStateFXClips[1].clip = failedChallengeClip;
			ChallengeInGameManager.Instance.OnReset(ChallangeResult_Original.fail);
		}
	}

	public void SetTransporterCar(SpawnCarType type)
	{
		CarController component = ActionPhaseLogic.activeInstance.SpawnTransporterCar().GetComponent<CarController>();
		CarInfo value = ManagerCarInfo.Instance.GetCarInfoByCarID(ManagerDAO.Instance.PlayerInfo.selectedCar);
		// The car template is applied only when info for the selected car exists and it is not a
		// cash car; the template gets that car's victory count.
		if (value != null && !value.IsCashCar)
		{
			ChallengeInGameManager.Instance.ApplyCarTemplate.Invoke(value.VictoriesCount);
		}
		component.carSFX.brokenSFX = component.GetComponent<CarSFX>().brokenSFX;
		component.carParticlesHolder = component.carSFX.brokenVFX;
		// With no CarStatus on the car, the whole stats call is skipped.
		component.gameObject.GetComponent<CarStatus>()?.carInfo.SetTransporterStats();
		component.transform.Find("ParsedRenderer/AddonTransporter/Radar-Transporter").gameObject.SetActive(true);
		ActionPhaseLogic.activeInstance.SetPlayerCar(component.gameObject);
		// Set through PlayerCarController after SetPlayerCar, not through the local component.
		ActionPhaseLogic.activeInstance.PlayerCarController.brokenWheel = ActionPhaseLogic.activeInstance.PlayerCarController.transform.Find("ParsedRenderer/WHEEL_REAR_R_BROKEN").gameObject;
	}

	public void LoadThings()
	{
		StartCoroutine(LoadThingsCoroutine());
	}

	private IEnumerator LoadThingsCoroutine()
	{
		// Checks once per frame until the pack container, its controller and all four canvases
		// exist; nothing below runs before then.
		while (packInstance == null || packInstance.GetComponent<TransporterPackController>() == null || hudCanvas == null || firstTimeBack == null || firstTimeGo == null || cargoLost == null)
		{
			yield return null;
		}
		StartCoroutine(ShowBeacon());
		lbChrono.transform.parent.gameObject.SetActive(value: true);
		firstTimeBack.gameObject.SetActive(value: true);
		firstTimeGo.gameObject.SetActive(value: true);
		cargoLost.gameObject.SetActive(value: true);
		actionPhaseLogic.exitStageFlare.SetActive(value: false);
		// The counters are reset on every load, and the reward starts at 500.
		missionAmount = 0;
		amount = 0;
		reward = 500;
		// packs is an array of '1'/'0' flags. Indexes 0 and 1 drive logs, index 2 barrels, and
		// indexes 3 and 4 boxes. Example in Normal mode with flags 1,0,0,1,1: boxes 2+1+1 = 4,
		// logs 1, barrels 0. With all flags '0': boxes 2, logs 2, barrels 0.
		switch (BigHead.Instance.playMode)
		{
		case PlayModes.TransporterNormal:
		{
			logQuantity = 0;
			barrelQuantity = 0;
			boxQuantity = 2;
			char[] packs4 = actionPhaseLogic.territoryDict[SceneManager.GetActiveScene().name].packs;
			if (packs4[4] == '1')
			{
				boxQuantity++;
			}
			if (packs4[3] == '1')
			{
				boxQuantity++;
			}
			if (packs4[1] == '1')
			{
				logQuantity += 2;
			}
			if (packs4[0] == '1')
			{
				logQuantity++;
			}
			if (packs4[1] != '1' && packs4[0] != '1')
			{
				logQuantity += 2;
			}
			if (packs4[2] == '1')
			{
				barrelQuantity++;
			}
			logBonnusQuantity = 0;
			break;
		}
		// Same flag rules as Normal, but boxes start at 0 and barrels at 1.
		case PlayModes.TransporterHard:
		{
			logQuantity = 0;
			boxQuantity = 0;
			barrelQuantity = 1;
			char[] packs3 = actionPhaseLogic.territoryDict[SceneManager.GetActiveScene().name].packs;
			if (packs3[4] == '1')
			{
				boxQuantity++;
			}
			if (packs3[3] == '1')
			{
				boxQuantity++;
			}
			if (packs3[1] == '1')
			{
				logQuantity += 2;
			}
			if (packs3[0] == '1')
			{
				logQuantity++;
			}
			if (packs3[1] != '1' && packs3[0] != '1')
			{
				logQuantity += 2;
			}
			if (packs3[2] == '1')
			{
				barrelQuantity++;
			}
			logBonnusQuantity = 0;
			break;
		}
		// Each cargo becomes 3 when any of its flags is '1'. Logs also become 3 when neither log
		// flag is set, so here logs are always 3.
		case PlayModes.TransporterChallenge:
		case PlayModes.TransporterBonus:
		{
			char[] packs2 = actionPhaseLogic.territoryDict[SceneManager.GetActiveScene().name].packs;
			logQuantity = 0;
			barrelQuantity = 0;
			boxQuantity = 0;
			if (packs2[4] == '1')
			{
				boxQuantity = 3;
			}
			if (packs2[1] == '1')
			{
				logQuantity = 3;
			}
			if (packs2[3] == '1')
			{
				boxQuantity = 3;
			}
			if (packs2[0] == '1')
			{
				logQuantity = 3;
			}
			if (packs2[1] != '1' && packs2[0] != '1')
			{
				logQuantity = 3;
			}
			if (packs2[2] == '1')
			{
				barrelQuantity = 3;
			}
			logBonnusQuantity = 0;
			break;
		}
		// Daily mode starts with no cargo and leaves logBonnusQuantity as it was.
		case PlayModes.TransporterDaily:
		{
			logQuantity = 0;
			barrelQuantity = 0;
			boxQuantity = 0;
			break;
		}
		case PlayModes.TransporterSpecial:
		case PlayModes.TransporterSpecialBonus:
		{
			// Reads the flags from the current territory in GameDataManager instead of the scene's
			// territory entry. The rules are the same as for Challenge, and logBonnusQuantity is
			// not reset.
			char[] packs = GameDataManager.Instance.currentTerritory.packs;
			logQuantity = 0;
			barrelQuantity = 0;
			boxQuantity = 0;
			if (packs[4] == '1')
			{
				boxQuantity = 3;
			}
			if (packs[1] == '1')
			{
				logQuantity = 3;
			}
			if (packs[3] == '1')
			{
				boxQuantity = 3;
			}
			if (packs[0] == '1')
			{
				logQuantity = 3;
			}
			if (packs[1] != '1' && packs[0] != '1')
			{
				logQuantity = 3;
			}
			if (packs[2] == '1')
			{
				barrelQuantity = 3;
			}
			break;
		}
		}
		// Only Challenge sets inChallenge. Bonus, Special and any other mode not listed show the
		// chronometer. Normal, Hard, Daily and SpecialBonus hide it. PlayModes.Normal changes
		// neither.
		switch (BigHead.Instance.playMode)
		{
		case PlayModes.TransporterChallenge:
			inChallenge = true;
			break;
		default:
			inChallenge = false;
			chronometer.gameObject.SetActive(value: true);
			break;
		case PlayModes.TransporterSpecialBonus:
		case PlayModes.TransporterNormal:
		case PlayModes.TransporterHard:
		case PlayModes.TransporterDaily:
			inChallenge = false;
			chronometer.gameObject.SetActive(value: false);
			break;
		case PlayModes.Normal:
			break;
		}
		// Every load ends by applying car template 0, whatever the mode.
		ChallengeInGameManager.Instance.ApplyCarTemplate.Invoke(0);
	}

	private IEnumerator ShowBeacon()
	{
		// The beacon stays registered for five seconds and is then removed.
		BeaconManager.instance.RegisterExistingBeacon(null, beacon);
		yield return new WaitForSeconds(5f);
		BeaconManager.instance.UnRegisterBeacon(beacon);
	}

	public void UnloadThings()
	{
		// The broken wheel is looked up on the object tagged Player, not on the controller's own
		// transform.
		ActionPhaseLogic.activeInstance.PlayerCarController.brokenWheel = GameObject.FindGameObjectWithTag("Player").transform.Find("ParsedRenderer/WHEEL_REAR_R_BROKEN").gameObject;
		chronometer.gameObject.SetActive(value: false);
		hudCanvas.gameObject.SetActive(value: false);
		packInstance.GetComponent<TransporterPackController>().HidePacks();
		firstTimeBack.gameObject.SetActive(value: false);
		firstTimeGo.gameObject.SetActive(value: false);
		cargoLost.gameObject.SetActive(value: false);
		lbChrono.transform.parent.gameObject.SetActive(value: false);
		actionPhaseLogic.exitStageFlare.SetActive(value: true);
		packInstance.SetActive(value: false);
		BeaconManager.instance.UnRegisterBeacon(beacon);
	}

	/// <summary>
	/// Timeout teardown passed to the chronometer; packInstance and the beacon stay in place. Then
	/// the mission is lost where the scene loses it on cargo loss.
	/// </summary>
	public void LoseTHings()
	{
		ActionPhaseLogic.activeInstance.PlayerCarController.brokenWheel = GameObject.FindGameObjectWithTag("Player").transform.Find("ParsedRenderer/WHEEL_REAR_R_BROKEN").gameObject;
		chronometer.gameObject.SetActive(value: false);
		hudCanvas.gameObject.SetActive(value: false);
		packInstance.GetComponent<TransporterPackController>().HidePacks();
		firstTimeBack.gameObject.SetActive(value: false);
		firstTimeGo.gameObject.SetActive(value: false);
		cargoLost.gameObject.SetActive(value: false);
		lbChrono.transform.parent.gameObject.SetActive(value: false);
		actionPhaseLogic.exitStageFlare.SetActive(value: true);
		TimeCompleted();
	}

	private void CompleteMission()
	{
		AnimateToast(incrementRT, incrementCanvasGroup, bonusReward + "$" + " & " + reward + "$");
		// Zero open deliveries ends the mission as a success. One gives the singular banner. Any
		// other value, negative included, gives the plural banner.
		switch (missionAmount)
		{
		case 0:
			chronometer.StopChronometer();
			actionPhaseLogic.OnMissionSuccess.Invoke();
			break;
		case 1:
			UIManager.Instance.ShowBanner(UIManager.Instance.Playmode + "_TRANSPORTER_1_ITEM_TO_GO");
			break;
		default:
			UIManager.Instance.ShowBanner(UIManager.Instance.Playmode + "_TRANSPORTER_X_ITEM_TO_GO");
			break;
		}
	}

	private void TimeCompleted()
	{
		// Loss is raised only when the action phase has flagged cargo loss; without that flag, a
		// timeout does not call OnMissionLost here.
		if (actionPhaseLogic.cargoLoss)
		{
			actionPhaseLogic.OnMissionLost.Invoke();
		}
	}

	public void ResetChallenge()
	{
		Singleton<TransporterManager>.Instance.onUiReady = null;
		hudFill.fillAmount = 0f;
		chronometer.StopChronometer();
		lbBonusTitle.SetActive(value: false);
		isBonus = false;
		if (inChallenge)
		{
			TransporterPackController component = TransporterManager.Instance.packInstance.GetComponent<TransporterPackController>();
			if (component != null)
			{
				component.ShowPacks();
			}
		}
		UnloadThings();
		amount = 0;
		missionAmount = 0;
		hudFill.fillAmount = 0f;
		packInstance.SetActive(value: false);
	}

	public IEnumerator WaitForGas()
	{
		yield return new WaitForSeconds(0.2f);
		if (UIManager.Instance.introCanvas != null)
		{
			UIManager.Instance.introCanvas.gameObject.SetActive(value: false);
		}
		// The mission is reloaded and the secure car is spawned at this object's pose only when
		// the daily challenge already has performed missions.
		if (DailyChallenge.GetPerformedMissionsCount(GameDataManager.Instance.currDailyChallengeInfo) != 0)
		{
			LoadThings();
			StartNewMission newMission = ChallengeInGameManager.Instance.GetNewMission();
			logValue = newMission.logValue;
			BoxValue = newMission.boxValue;
			BarrelValue = newMission.barrelValue;
			ActionPhaseLogic.activeInstance.SpawnSecureCar(ManagerDAO.Instance.PlayerInfo.selectedCar, transform.position, transform.rotation);
		}
		// Waits one frame, then restarts a playing engine sound from time 0.
		yield return null;
		if (ActionPhaseLogic.activeInstance.PlayerCarController.GetComponent<CarController>().carSFX.engineSFX.isPlaying)
		{
			ActionPhaseLogic.activeInstance.PlayerCarController.GetComponent<CarController>().carSFX.engineSFX.Stop();
			ActionPhaseLogic.activeInstance.PlayerCarController.GetComponent<CarController>().carSFX.engineSFX.time = 0f;
			ActionPhaseLogic.activeInstance.PlayerCarController.GetComponent<CarController>().carSFX.engineSFX.Play();
		}
		// Controls are unlocked last, after the car and the sound are settled.
		BigHead.Instance.OnControlsUnlockEvent();
	}

	private void AnimateToast(RectTransform item, CanvasGroup canvasgroup, string text)
	{
		// The first call captures the item, the group and the start position. Later calls reuse
		// them and ignore the item and group passed in.
		if (RT == null)
		{
			RT = item;
			CG = canvasgroup;
			origPosRT = item.transform.localPosition;
		}
		if (toastSeq != null && toastSeq.IsPlaying())
		{
			// Completing with callbacks snaps the previous toast to its end state before the new
			// one starts.
			toastSeq.Complete(withCallbacks: true);
		}
		// Turning the object off and on again restarts it from a clean active state before the
		// fade.
		CG.gameObject.SetActive(value: false);
		CG.gameObject.SetActive(value: true);
		CG.alpha = 0f;
		if (isBonus)
		{
			lbIncrement.text = bonusReward + " " + "$" + " & " + reward + "$";
		}
		else
		{
			lbIncrement.text = reward + "$";
		}
		toastSeq = DOTween.Sequence();
		toastSeq.SetAutoKill(autoKillOnCompletion: true);
		RT.transform.localPosition = origPosRT;
		// Fade in over 0.3 s, rise 25 units over 0.3 s, hold for 2 s, rise to 50 units over 0.3 s,
		// then fade out over 0.3 s: 3.2 s in all.
		toastSeq.Append(CG.DOFade(1f, 0.3f)).Append(RT.DOLocalMoveY(origPosRT.y + 25f, 0.3f)).AppendInterval(2f)
			.Append(RT.DOLocalMoveY(origPosRT.y + 50f, 0.3f))
			.Append(CG.DOFade(0f, 0.3f));
		toastSeq.Play();
	}

	public void SendAnalyticsEnd(ChallangeResult_Original result)
	{
		// The brake coroutine starts and the challenge ends in the same frame; the brake steps
		// then follow over the next seconds.
		StartCoroutine(BreakeCar());
		ChallengeInGameManager.Instance.EndChallenge();
	}

	private IEnumerator BreakeCar()
	{
		if (ActionPhaseLogic.activeInstance.PlayerCarController != null)
		{
			// Drag is saved before being set to 1, so UnbrakeCar can restore it.
			carDragSaved = ActionPhaseLogic.activeInstance.PlayerCarController.MotorizedRigidbody.drag;
			ActionPhaseLogic.activeInstance.PlayerCarController.MotorizedRigidbody.drag = 1f;
			_ = ActionPhaseLogic.activeInstance.PlayerCarController.moveAxleStates;
		}
		yield return new WaitForSeconds(1.2f);
		if (ActionPhaseLogic.activeInstance.PlayerCarController != null)
		{
			// After 1.2 s the car is marked broken and its body component is disabled; a further
			// delayed call follows 1.2 s later.
			ActionPhaseLogic.activeInstance.PlayerCarController.isHerBroken = true;
			ActionPhaseLogic.activeInstance.PlayerCarController.body.enabled = false;
		}
		DOVirtual.DelayedCall(1.2f, OnBrakeDelayCompleted);
		lbIncrement.DOFade(0f, 0.5f);
		// The failure banner and the swapped clip play only in challenge mode when the transporter
		// info is not a win.
		if (inChallenge && !actionPhaseLogic.transporterInfo.IsWin)
		{
			UIManager.Instance.ShowBanner(UIManager.Instance.Playmode + "_CHALLENGE_FAILED_CARGO_OUT");
			AudioClip failedChallengeClip = Audio.ManagerAudio.ManagerAudio.Instance.challengeStateFXClips[1].clip;
			Audio.ManagerAudio.ManagerAudio.Instance.challengeStateFXClips[1].clip = Audio.ManagerAudio.ManagerAudio.Instance.challengeStateFXClips[4].clip;
			Audio.ManagerAudio.ManagerAudio.Instance.PlayEventChallengeStateFX(Audio.ManagerAudio.ChallengeStateFX_AudioEvent.failedChallengeAlt);
			Audio.ManagerAudio.ManagerAudio.Instance.challengeStateFXClips[1].clip = failedChallengeClip;
		}
	}

	public void UnbrakeCar()
	{
		if (ActionPhaseLogic.activeInstance.PlayerCarController != null)
		{
			ActionPhaseLogic.activeInstance.PlayerCarController.brokenWheel = GameObject.FindGameObjectWithTag("Player").transform.Find("ParsedRenderer/WHEEL_REAR_R_BROKEN").gameObject;
			// carDragSaved holds 0 until BreakeCar runs, so calling this first sets drag to 0.
			ActionPhaseLogic.activeInstance.PlayerCarController.MotorizedRigidbody.drag = carDragSaved;
		}
	}
}
