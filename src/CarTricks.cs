using UnityEngine;

public class CarTricks
{
	public CarTricks(CarStatus_ActionPhase carStatus)
	{
		_carStatus = carStatus;
		managerSaveGame = ManagerDAO.Instance;
		managerSaveGame.PreSaveStage += OnPreSaveStage;
	}

	/// <summary>
	/// Before the game is saved, each trick hands over what it has not yet.
	/// </summary>
	private void OnPreSaveStage()
	{
		ForceUpdateTrick();
	}

	/// <summary>
	/// Derived tricks override this. deltaTime is the time step the caller passes in.
	/// </summary>
	public virtual void UpdateTrick(float deltaTime)
	{
	}

	public virtual void ForceUpdateTrick()
	{
	}

	protected CarStatus_ActionPhase _carStatus;

	/// <summary>
	/// Save manager used around the pre-save stage.
	/// </summary>
	private ManagerDAO managerSaveGame;
}
