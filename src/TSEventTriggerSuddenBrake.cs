using System;
using UnityEngine;

public class TSEventTriggerSuddenBrake : TSEventTrigger
{
	private void OnTriggerEnter(Collider other)
	{
		// Only colliders already registered in dicVehicles trigger the brake. They must carry a
		// TSTrafficAI.
		if (this.dicVehicles.Contains(other))
		{
			this.GetTriggered(other.GetComponent<TSTrafficAI>());
		}
	}

	/// <summary>
	/// Both Awake and InitializeMe start the same reference check.
	/// </summary>
	public override void Awake()
	{
		base.StartCoroutine(this.CheckForPointsCarReference());
	}

	public override void InitializeMe()
	{
		base.StartCoroutine(this.CheckForPointsCarReference());
	}

	[Tooltip("Time in seconds, on which the sudden break will be executed.")]
	public float stopTime;

	private WaitForSeconds w1;
}
