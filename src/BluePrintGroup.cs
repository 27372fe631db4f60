/*
 * Adds its game object to the active ActionPhaseLogic's blueprint list on start and removes it on
 * destroy, so ToggleBlueprints shows or hides it with the rest of the list.
 */
using UnityEngine;

public class BluePrintGroup : MonoBehaviour
{
	private void Start()
	{
		ActionPhaseLogic activeInstance = ActionPhaseLogic.activeInstance;
		if (activeInstance)
		{
			activeInstance.AddBluePrintGroup(base.gameObject);
		}
	}

	private void OnDestroy()
	{
		ActionPhaseLogic activeInstance = ActionPhaseLogic.activeInstance;
		if (activeInstance)
		{
			activeInstance.RemoveBluePrintGroup(base.gameObject);
		}
	}
}
