using UnityEngine;

/// <summary>
/// The other half of ChallengeInGameManager: puts the player's car at the challenge's start point.
/// </summary>
public partial class ChallengeInGameManager
{
	/// <summary>
	/// The map holds no road data here, so the car is placed at the start point itself whatever the
	/// flags ask.
	/// </summary>
	private void ConfigureSpawnPoint_Position(bool nearestRoad, bool placeOnUpperLevelIfBridge)
	{
		this.actionPhaseLogic.RespawnCar(this.startPoint.position, this.startPoint.rotation);
	}
}
