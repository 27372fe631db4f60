using EVP;
using UnityEngine;

/// <summary>
/// Keeps the cars of the scene: a challenge reset leaves only the player's car.
/// </summary>
public class CarFactory
{
	private static CarFactory instance;

	public static CarFactory GetInstance()
	{
		return instance ?? (instance = new CarFactory());
	}

	public void DestroyAllNonPlayerCars()
	{
		GameObject playerCar = ActionPhaseLogic.activeInstance ? ActionPhaseLogic.activeInstance.PlayerCar : null;
		foreach (VehicleController car in Object.FindObjectsOfType<VehicleController>())
		{
			if (playerCar == null || !car.transform.IsChildOf(playerCar.transform))
			{
				Object.Destroy(car.gameObject);
			}
		}
	}
}
