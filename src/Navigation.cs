using System;
using System.Collections.Generic;
using UnityEngine;

public enum ScreenID
{
	Garage,
	GameMode,
	Customization,
	Bundle,
	StarterPack,
	PopUpRewardWeeklyCalendar,
	FreeModeMenu,
	MapSelectionMenu,
	MissionSelectionMenu,
	TrafficSelectionMenu,
	SeriesSelectionMenu,
	PhotoPreview,
	Settings
}

/// <summary>
/// Navigation by screen id on UINavigationManager: each id names the screen or pop-up (given by
/// the scene) that it opens.
/// </summary>
public class Navigation : Singleton<Navigation>
{
	[Serializable]
	public class ScreenEntry
	{
		public ScreenID screenID;
		public NavPanel panel;
	}

	public List<ScreenEntry> screens = new List<ScreenEntry>();

	public Navigation navigate => this;

	public void ConfigureAndNavigateTo(ScreenID screenID)
	{
		NavPanel panel = screens.Find(x => x.screenID == screenID)?.panel;
		if (panel is NavPopUp popUp)
			UINavigationManager.Instance.ShowPopUp(popUp);
		else if (panel != null)
			UINavigationManager.Instance.ShowScreen(panel.GetType());
		else
			Debug.LogError("Navigation: no screen for " + screenID);
	}

	public void BackToHorizontalPage()
	{
		UINavigationManager.Instance.Back();
	}
}
