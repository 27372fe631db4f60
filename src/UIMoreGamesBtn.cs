/*
 * A left click opens the more games screen, unless a purchase is being processed. When a
 * ProcessPause exists, the main menu pause group is requested first.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIMoreGamesBtn : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		if (eventData.button != PointerEventData.InputButton.Left)
		{
			return;
		}
		if (InAppsManager.Instance != null && InAppsManager.Instance.IsPurchaseProcessing)
		{
			return;
		}
		ProcessPause instance = ProcessPause.Instance;
		if (instance != null)
		{
			instance.RequestPause(ProcessPause.Groups.MAIN_MENU);
		}
		UIMainMenuEvents.OnGoToMoreGames();
	}
}
