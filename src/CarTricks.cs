using UnityEngine;

public class CarTricks
{
	private void OnPreSaveStage()
	{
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
	private ManagerSaveGame managerSaveGame;
}
