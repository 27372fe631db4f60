using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on a UI canvas that covers the scene: while that canvas is shown, the world and UI objects
/// that AIM_DisableOnUI registers are hidden, and they come back when it goes.
/// </summary>
public class AIM_CanvasHandler : Singleton<AIM_CanvasHandler>
{
	private readonly List<AIM_DisableOnUI> objectsToHide = new List<AIM_DisableOnUI>();

	private bool uiShown;

	public void AddObjectToHide(AIM_DisableOnUI disableOnUI)
	{
		this.objectsToHide.Add(disableOnUI);
		SetVisible(disableOnUI, !this.uiShown);
	}

	private void LateUpdate()
	{
		Canvas canvas = base.GetComponent<Canvas>();
		this.Refresh(canvas != null && canvas.enabled);
	}

	private void OnDisable()
	{
		this.Refresh(false);
	}

	private void Refresh(bool shown)
	{
		if (shown == this.uiShown)
		{
			return;
		}
		this.uiShown = shown;
		// Objects destroyed with their scene are dropped.
		this.objectsToHide.RemoveAll(item => item == null);
		foreach (AIM_DisableOnUI item in this.objectsToHide)
		{
			SetVisible(item, !shown);
		}
	}

	private static void SetVisible(AIM_DisableOnUI item, bool visible)
	{
		foreach (GameObject go in item.enviroObjects ?? new GameObject[0])
		{
			go.SetActive(visible);
		}
		foreach (GameObject go in item.uiObjects ?? new GameObject[0])
		{
			go.SetActive(visible);
		}
	}
}
