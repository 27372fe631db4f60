/*
 * Tab button that forwards clicks to UIWorkshopTabs. The active tab shows its veil and can't be
 * clicked.
 */
using System.Collections;
using Customization;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UITabButton : MonoBehaviour
{
	public Customization.CustomizationModule module;

	public GameObject onActiveVeil;

	public Button button;

	private UIWorkshopTabs tabsController;

	public void Setup(UIWorkshopTabs tabsController)
	{
		this.tabsController = tabsController;
	}

	public void OnClick()
	{
		this.tabsController.OnTabClicked(this.module);
	}

	public void SetTabActive()
	{
		this.button.interactable = false;
		this.onActiveVeil.SetActive(true);
	}

	public void SetTabInactive()
	{
		this.onActiveVeil.SetActive(false);
		base.StartCoroutine(this.EnableButtonDelayed());
	}

	private IEnumerator EnableButtonDelayed()
	{
		// Waits one frame before turning interaction back on, rather than enabling it in the same
		// frame the tab goes inactive.
		yield return 0;
		this.button.interactable = true;
	}
}
