using System;
using System.Collections;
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

	/// <summary>
	/// The car brakes to a stop at once (its traffic AI's top speed drops to none) and drives on after stopTime.
	/// </summary>
	public override void GetTriggered(TSTrafficAI car)
	{
		base.StartCoroutine(this.SuddenBrake(car));
	}

	private IEnumerator SuddenBrake(TSTrafficAI car)
	{
		float maxSpeed = car.maxSpeed;
		car.maxSpeed = 0f;
		if (this.w1 == null)
		{
			this.w1 = new WaitForSeconds(this.stopTime);
		}
		yield return this.w1;
		car.maxSpeed = maxSpeed;
	}

	[Tooltip("Time in seconds, on which the sudden break will be executed.")]
	public float stopTime;

	private WaitForSeconds w1;
}
