/*
 * Sets up the transporter truck when it starts and switches which cargo model it shows. Start
 * first hides every cargo model. It then copies the broken-wheel object, the broken sound and the
 * broken effects from the truck's children into its CarController, applies transporter stats when
 * car info is found, turns on the truck's radar and hands the truck to the action phase as the
 * player car. SetPack and DisablePack work on the same seven cargo fields, and SetPack leaves at
 * most one of them active.
 */
using UnityEngine;

/// <summary>
/// Component of the transporter truck, whose prefab holds it with the cargo models; it wires the
/// broken-wheel and damage effects and shows the cargo model that matches the selected pack.
/// </summary>
public class TransporterCar : MonoBehaviour
{
	public GameObject smallBoxes;

	public GameObject bigBoxes;

	public GameObject smallLogs;

	public GameObject bigLogs;

	public GameObject smallBarrels;

	public GameObject bigBarrels;

	public GameObject bigBarrelsSerie;

	public void Start()
	{
		DisablePack();
		CarController component = GetComponent<CarController>();
		component.brokenWheel = base.transform.Find("ParsedRenderer/WHEEL_REAR_R_BROKEN").gameObject;
		component.carSFX.brokenSFX = GetComponentInChildren<CarSFX>().brokenSFX;
		component.carParticlesHolder = component.carSFX.brokenVFX;
		// The null-conditional gives null when the car has no CarStatus, so the stats step below
		// is skipped instead of throwing.
		CarInfo component2 = component.gameObject.GetComponent<CarStatus>()?.carInfo;
		if (component2 != null)
		{
			component2.SetTransporterStats();
		}
		component.transform.Find("ParsedRenderer/AddonTransporter/Radar-Transporter").gameObject.SetActive(true);
		// This runs after all the wiring above, so the action phase receives a car whose
		// broken-wheel and effect fields are already set.
		ActionPhaseLogic.activeInstance.SetPlayerCar(component.gameObject);
	}

	public void SetPack(TransporterManager.transporterPack pack)
	{
		smallBoxes.SetActive(false);
		bigBoxes.SetActive(false);
		smallLogs.SetActive(false);
		bigLogs.SetActive(false);
		smallBarrels.SetActive(false);
		bigBarrels.SetActive(false);
		bigBarrelsSerie.SetActive(false);
		// Every model was switched off above, so a pack value with no case here leaves no cargo
		// visible.
		switch (pack)
		{
		case TransporterManager.transporterPack.BarrelBig:
			bigBarrels.SetActive(true);
			break;
		case TransporterManager.transporterPack.BarrelSerie:
			bigBarrelsSerie.SetActive(true);
			break;
		case TransporterManager.transporterPack.BarrelSmall:
			smallBarrels.SetActive(true);
			break;
		case TransporterManager.transporterPack.BoxBig:
			bigBoxes.SetActive(true);
			break;
		case TransporterManager.transporterPack.BoxSmall:
			smallBoxes.SetActive(true);
			break;
		case TransporterManager.transporterPack.LogBig:
			bigLogs.SetActive(true);
			break;
		case TransporterManager.transporterPack.LogSmall:
			smallLogs.SetActive(true);
			break;
		}
	}

	public void DisablePack()
	{
		smallBoxes.SetActive(false);
		bigBoxes.SetActive(false);
		smallLogs.SetActive(false);
		bigLogs.SetActive(false);
		smallBarrels.SetActive(false);
		bigBarrels.SetActive(false);
		bigBarrelsSerie.SetActive(false);
	}
}
