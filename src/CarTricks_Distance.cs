using UnityEngine;

public class CarTricks_Distance : CarTricks
{
	public override void UpdateTrick(float deltaTime)
	{
	}

	public override void ForceUpdateTrick()
	{
	}

	/// <summary>
	/// Set in the inspector or by derived setup. It is not initialised here.
	/// </summary>
	public float distanceSaveThreshold;

	public float velocityThreshold;

	/// <summary>
	/// Accumulated distance, kept separately from distanceIncrementLimit.
	/// </summary>
	private float distanceIncrement;

	private float distanceIncrementLimit;

	private float currentSpeed;
}
