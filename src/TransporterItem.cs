/*
 * A one-time pickup that adds itself to the manager's missionAmount when it starts and removes
 * itself when the player reaches it. On pickup it stops the chronometer and credits one delivered
 * item. Outside challenge mode it also loads new pack values, banks 300 per counted item as bonus
 * and clears the count. It then spawns a particle burst scaled like the objective container and
 * hides itself.
 */
using UnityEngine;

public class TransporterItem : MonoBehaviour
{
	/// <summary>
	/// Set once the item is taken, so a second trigger event arriving before deactivation cannot
	/// count it twice.
	/// </summary>
	private bool flag;

	public void Start()
	{
		flag = false;
		TransporterManager.Instance.missionAmount++;
	}

	public void OnTriggerEnter(Collider other)
	{
		if (flag || other.gameObject.layer != LayerMask.NameToLayer("Player"))
		{
			return;
		}
		TransporterManager.Instance.missionAmount--;
		TransporterManager.Instance.amount++;
		TransporterManager.Instance.chronometer.StopChronometer();
		if (!TransporterManager.Instance.inChallenge)
		{
			StartNewMission newMission = ChallengeInGameManager.Instance.GetNewMission();
			TransporterManager.Instance.logValue = newMission.logValue;
			TransporterManager.Instance.BoxValue = newMission.boxValue;
			TransporterManager.Instance.BarrelValue = newMission.barrelValue;
			TransporterPackController component = TransporterManager.Instance.packInstance.GetComponent<TransporterPackController>();
			if (component != null)
			{
				component.ShowPacks();
			}
			// amount was just raised by one, so a first pickup adds 1 × 300 = 300 to the bonus
			// before amount goes back to zero.
			TransporterManager.Instance.bonusReward += TransporterManager.Instance.amount * 300;
			TransporterManager.Instance.lbBonusTitle.SetActive(value: true);
			TransporterManager.Instance.amount = 0;
			TransporterManager.Instance.filled = false;
			TransporterManager.Instance.packInstance.SetActive(value: true);
		}
		GameObject gameObject = Object.Instantiate(Object.FindObjectOfType<ActionPhaseLogic>().transporterParticles, base.transform.position, base.transform.rotation);
		ParticleSystem.EmissionModule emission = gameObject.GetComponent<ParticleSystem>().emission;
		ParticleSystem.MinMaxCurve rateOverTime = emission.rateOverTime;
		rateOverTime.constantMax = 100f;
		rateOverTime.constantMin = 50f;
		emission.rateOverTime = rateOverTime;
		gameObject.transform.localScale = Object.FindObjectOfType<ActionPhaseLogic>().missionObjectiveContainer.transform.localScale;
		flag = true;
		base.gameObject.SetActive(value: false);
	}
}
