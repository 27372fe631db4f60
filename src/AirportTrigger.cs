using System.Collections;
using WELDALOR;
using EVP;
using UnityEngine;

/// <summary>
/// Counts vehicle colliders inside the airport area and toggles the wrong-way warning for the local
/// player.
/// </summary>
public class AirportTrigger : MonoBehaviour
{
	public void AddTrigger(VehicleController vc)
	{
		AirportTriggerSender component = vc.GetComponent<AirportTriggerSender>();
		if (component == null)
		{
			vc.CreateComponent<AirportTriggerSender>();
		}
		// The warning turns on at the first overlap of each car; further colliders of the same car just
		// raise the count.
		this.numTriggersInside++;
		if (this.numTriggersInside == 1 || vc != this.vehicle)
		{
			this.InTrigger(vc);
		}
	}

	public void RemoveTrigger()
	{
		this.numTriggersInside--;
		// The exit check is deferred one frame so that a collider leaving and another entering in
		// the same frame does not flicker the warning.
		base.StartCoroutine(this.CheckTriggerOut(this.numTriggersInside));
	}

	private IEnumerator CheckTriggerOut(int lastNumTriggerInside)
	{
		yield return null;
		if (this.numTriggersInside == 0)
		{
			this.OutTrigger();
		}
		yield break;
	}

	private void OutTrigger()
	{
		// Uses the vehicle stored at entry; this throws if exit happens before any entry.
		VehicleParent componentInParent = this.vehicle.GetComponentInParent<VehicleParent>();
		if (componentInParent)
		{
			AIM_Car component = componentInParent.GetComponent<AIM_Car>();
			if (component)
			{
				// Only the local player's car drives the HUD, so other players' cars in the area
				// do not show it.
				NetworkAimPlayer player = component.netIdentity.GetComponent<AIM_Car>().player;
				if (player && player.isLocalPlayer)
				{
					Singleton<AIM_DrivingHud>.Instance.ToggleWrongWayHud(false);
				}
			}
		}
		Debug.Log("Out " + this.vehicle.name);
	}

	private void InTrigger(VehicleController vc)
	{
		VehicleParent componentInParent = vc.GetComponentInParent<VehicleParent>();
		if (componentInParent)
		{
			AIM_Car component = componentInParent.GetComponent<AIM_Car>();
			if (component)
			{
				NetworkAimPlayer player = component.netIdentity.GetComponent<AIM_Car>().player;
				if (player && player.isLocalPlayer)
				{
					Singleton<AIM_DrivingHud>.Instance.ToggleWrongWayHud(true);
					this.vehicle = vc;
				}
			}
		}
		// The first car in is kept unless the local player's car comes in, so the exit turns off
		// the warning that the local car turned on.
		if (this.numTriggersInside == 1)
		{
			this.vehicle = vc;
		}
		Debug.Log("In " + vc.name);
	}

	public int numTriggersInside;

	private VehicleController vehicle;
}
