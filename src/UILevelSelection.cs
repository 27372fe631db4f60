using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The level select of the free, checkpoint and traffic modes (ScreenID FreeModeMenu, MapSelectionMenu,
/// MissionSelectionMenu, TrafficSelectionMenu): one item per map of the game, and a map chosen enters the
/// drive in the play scene.
/// </summary>
public class UILevelSelection : NavScreen
{
	public Button levelItemPrefab;

	public Transform levelLayout;

	public override void ConfigureTopBars() { }

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		if (levelLayout.childCount == 0)
		{
			foreach (Zone zone in new[] { Zone.Forest, Zone.Desert, Zone.Mountain })
			{
				Button item = Instantiate(levelItemPrefab, levelLayout);
				item.GetComponentInChildren<TextMeshProUGUI>().text = zone.ToString();
				item.onClick.AddListener(LoadGame);
			}
		}
		callback(this);
	}

	public void LoadGame()
	{
		SceneManager.LoadScene(Scenes.LV_02Game.ToString());
	}
}
