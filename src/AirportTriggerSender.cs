/*
 * Passes vehicle trigger events to the AirportTrigger on the same object: each enter calls
 * AddTrigger with the vehicle and each exit calls RemoveTrigger.
 */
using EVP;
using UnityEngine;

public class AirportTriggerSender : MonoBehaviour
{
	private void Start()
	{
		base.name = "Trigger Sender";
	}

	private void OnTriggerEnter(Collider other)
	{
		// The vehicle is looked up on the collider or its parents; colliders that belong to no
		// vehicle are ignored.
		VehicleController vehicleController = other.transform.GetComponentInParent<VehicleController>();
		if (vehicleController == null)
		{
			vehicleController = other.transform.GetComponent<VehicleController>();
		}
		if (vehicleController != null)
		{
			AirportTrigger component = base.GetComponent<AirportTrigger>();
			if (component)
			{
				component.AddTrigger(vehicleController);
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		VehicleController vehicleController = other.transform.GetComponentInParent<VehicleController>();
		if (vehicleController == null)
		{
			vehicleController = other.transform.GetComponent<VehicleController>();
		}
		if (vehicleController != null)
		{
			AirportTrigger component = base.GetComponent<AirportTrigger>();
			if (component)
			{
				component.RemoveTrigger();
			}
		}
	}

	private int numColliderInside;

	private VehicleController currentVehicle;
}
