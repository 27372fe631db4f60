using UnityEngine;

public class CarTricks_Distance : CarTricks
{
	public CarTricks_Distance(CarStatus_ActionPhase carStatus) : base(carStatus)
	{
		distanceSaveThreshold = 100f;
		velocityThreshold = 1f;
	}

	/// <summary>
	/// Adds the distance driven above velocityThreshold and hands it to the player record once
	/// it reaches distanceSaveThreshold.
	/// </summary>
	public override void UpdateTrick(float deltaTime)
	{
		currentSpeed = _carStatus.carRigidbody.velocity.magnitude;
		if (currentSpeed < velocityThreshold)
			return;
		distanceIncrement += currentSpeed * deltaTime;
		if (distanceIncrement >= distanceSaveThreshold)
			ForceUpdateTrick();
	}

	public override void ForceUpdateTrick()
	{
		ManagerDAO.Instance.PlayerInfo.totalMetersDriven += distanceIncrement;
		distanceIncrement = 0f;
		ManagerDAO.Instance.SavePlayerInfo();
	}

	/// <summary>
	/// Set in the inspector or by derived setup.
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
