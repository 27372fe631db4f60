/*
 * When a collider on the Player layer enters this trigger, it asks the transporter manager by
 * message name to run its private CompleteMission.
 */
using UnityEngine;

public class TransporterDeliveryPoint : MonoBehaviour
{
	private int playerLayer;

	public GameObject arrow;

	private void Start()
	{
		playerLayer = LayerMask.NameToLayer("Player");
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == playerLayer)
		{
			TransporterManager.Instance.SendMessage("CompleteMission");
		}
	}
}
