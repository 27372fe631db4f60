/*
 * Raises the static OnCarTrigger event, passing itself, when a collider tagged as the player
 * enters. TriggerVisited shuts it off by disabling its collider and deactivating its child Beacon.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
public class CinematicTrigger : MonoBehaviour
{
	public static Action<CinematicTrigger> OnCarTrigger;
	public Transform initialReferencePoint;
	public Transform finalCarPoint;

	private Collider col;
	private Beacon beacon;

	private bool disabled;
	private void Start()
	{
		col = GetComponent<Collider>();
		beacon = GetComponentInChildren<Beacon>();
	}
	public string GetAnimationTriggerName(){return null;}
	private void DisableTrigger()
	{
		disabled = true;
		// The collider and the Beacon are both optional; a missing one is simply skipped.
		if (col)
			col.enabled = false;
		if (beacon)
			beacon.Deactivate();
	}
	public Zone GetZoneTo(){return default;}
	public Zone GetZoneFrom(){return default;}
	public void TriggerVisited()
	{
		DisableTrigger();
	}
	private void OnTriggerEnter(Collider other)
	{
		// The disabled flag stops the event even when there is no collider to turn off.
		if (disabled || !other.CompareTag(Tags.PLAYER))
			return;
		OnCarTrigger?.Invoke(this);
	}
	
}
