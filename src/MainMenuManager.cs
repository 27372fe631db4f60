using UnityEngine;

/// <summary>
/// The main menu's transition slider, closed once the garage camera has reached the menu.
/// </summary>
public class MainMenuManager : Singleton<MainMenuManager>
{
	public GameObject transitionSlider;

	public void OnTransitionSliderClose()
	{
		transitionSlider.SetActive(false);
	}
}
