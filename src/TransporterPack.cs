/*
 * A cargo pickup on the map. In Start it adds to the manager's bonus counters by pack type. When a
 * Player-layer collider enters while the manager is not filled, it plays the pack particles at its
 * position and adds to the HUD bar. It then plays the pack sound and restarts the chronometer,
 * with LoseTHings as the timeout. A bar that reaches 1 outside challenge mode banks the bonus and
 * loads a new mission. The arrow follows the pack's enabled state.
 */
using System;
using UnityEngine;

public class TransporterPack : MonoBehaviour
{
	public TransporterManager.transporterPack packType;

	private int playerLayer;

	public GameObject arrow;

	public void Start()
	{
		playerLayer = LayerMask.NameToLayer("Player");
		// A pack that exists without a manager adds nothing to the counters.
		if (!(TransporterManager.Instance == null))
		{
			// Big logs and big boxes count 2, small ones count 1. Both barrel sizes count 1, and
			// BarrelSerie is not counted.
			switch (packType)
			{
			case TransporterManager.transporterPack.LogSmall:
				TransporterManager.Instance.logBonnusQuantity++;
				break;
			case TransporterManager.transporterPack.LogBig:
				TransporterManager.Instance.logBonnusQuantity += 2;
				break;
			case TransporterManager.transporterPack.BarrelSmall:
			case TransporterManager.transporterPack.BarrelBig:
				TransporterManager.Instance.barrelBonnusQuantity++;
				break;
			case TransporterManager.transporterPack.BoxSmall:
				TransporterManager.Instance.boxBonusQuantity++;
				break;
			case TransporterManager.transporterPack.BoxBig:
				TransporterManager.Instance.boxBonusQuantity += 2;
				break;
			}
		}
	}

	private void OnEnable()
	{
		if (arrow != null)
		{
			arrow.SetActive(value: true);
		}
	}

	private void OnDisable()
	{
		if (arrow != null)
		{
			arrow.SetActive(value: false);
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer != playerLayer || TransporterManager.Instance.filled)
		{
			return;
		}
		ParticleSystem component = TransporterManager.Instance.packController.GetComponent<ParticleSystem>();
		ParticleSystem.EmissionModule emission = component.emission;
		ParticleSystem.MinMaxCurve rateOverTime = emission.rateOverTime;
		// The tag sets the burst: "LogBig" emits 600–700 particles per second, and every other tag
		// emits 250–350.
		rateOverTime.constantMax = ((base.gameObject.tag == "LogBig") ? 700 : 350);
		rateOverTime.constantMin = ((base.gameObject.tag == "LogBig") ? 600 : 250);
		emission.rateOverTime = rateOverTime;
		component.transform.position = base.transform.position;
		component.Play();
		// Any tag containing "Big" adds 0.5, and other tags add 0.25. Two big packs or four small
		// ones reach exactly 1, because these steps are exact in float and the equality test below
		// can hold.
		TransporterManager.Instance.hudFill.fillAmount += (base.gameObject.tag.Contains("Big") ? 0.5f : 0.25f);
		// Boxes take clip set 4, barrels take set 5, and anything else (logs and BarrelSerie)
		// takes set 6.
		AudioClip[] array = ((packType == TransporterManager.transporterPack.BoxSmall || packType == TransporterManager.transporterPack.BoxBig) ? Audio.ManagerAudio.ManagerAudio.Instance.objectiveStateFXClips[4].clipSet : ((packType != TransporterManager.transporterPack.BarrelSmall && packType != TransporterManager.transporterPack.BarrelBig) ? Audio.ManagerAudio.ManagerAudio.Instance.objectiveStateFXClips[6].clipSet : Audio.ManagerAudio.ManagerAudio.Instance.objectiveStateFXClips[5].clipSet));
		int num;
		// The source array is capped at 32 entries.
		if (!(array.Length > 32))
		{
			num = array.Length;
		}
		else
		{
			Debug.LogWarning("Tried to play a smallclip " + base.name + " that has more than 32");
			num = 32;
		}
		AudioSource[] array2 = new AudioSource[num];
		for (int i = 0; i < num; i++)
		{
			if (Audio.ManagerAudio.ManagerAudio.Instance.objectiveStateFXClips[4].source[0] != null)
			{
				array2[i] = Audio.ManagerAudio.ManagerAudio.Instance.objectiveStateFXClips[4].source[i];
			}
			else if (Audio.ManagerAudio.ManagerAudio.Instance.objectiveStateFXClips[4].source[i] == null)
			{
				Debug.LogWarning("There is no source assigned to " + base.name + " setting it to ActionPhaseLogic.activeInstance.PlayerCar.transform.position as default");
				array2[i].transform.position = ActionPhaseLogic.activeInstance.PlayerCar.transform.position;
				array2[i].Play();
			}
		}
		Audio.ManagerAudio.ManagerAudio.Instance.PlayEventObjectiveStateFX(Audio.ManagerAudio.ObjectiveStateFX_AudioEvent.pack, 0, array2[0].transform);
		// amount is held at amountToComplete when it has gone past it.
		if (TransporterManager.Instance.amount > TransporterManager.Instance.amountToComplete)
		{
			TransporterManager.Instance.amount = TransporterManager.Instance.amountToComplete;
		}
		// Outside challenge mode a full bar closes one delivery, loads new values and banks 300
		// per counted item, then empties the bar. For example, amount 2 adds 600 to bonusReward.
		if (TransporterManager.Instance.hudFill.fillAmount == 1f && !TransporterManager.Instance.inChallenge)
		{
			TransporterManager.Instance.missionAmount--;
			StartNewMission newMission = ChallengeInGameManager.Instance.GetNewMission();
			TransporterManager.Instance.logValue = newMission.logValue;
			TransporterManager.Instance.BoxValue = newMission.boxValue;
			TransporterManager.Instance.BarrelValue = newMission.barrelValue;
			TransporterManager.Instance.packInstance.GetComponent<TransporterPackController>().ShowPacks();
			TransporterManager.Instance.bonusReward += TransporterManager.Instance.amount * 300;
			TransporterManager.Instance.amount = 0;
			TransporterManager.Instance.lbBonusTitle.SetActive(value: true);
			TransporterManager.Instance.hudFill.fillAmount = 0f;
		}
		// Stopping before starting gives each pickup the full challenge time again. The last
		// argument passes whether the chronometer object is active.
		TransporterManager.Instance.chronometer.StopChronometer();
		TransporterManager.Instance.chronometer.StartChronometer(TheBigDebugManager.Instance.ChallengeTime(), TransporterManager.Instance.LoseTHings, TransporterManager.Instance.chronometer.gameObject.activeSelf);
		_ = other.gameObject.transform.GetChild(0).localEulerAngles;
		// Deactivating the pack also hides its arrow through OnDisable.
		base.gameObject.SetActive(value: false);
	}
}
