using TMPro;
using UnityEngine;

/// <summary>
/// The play scene's banner and intro canvas; banner keys start with the play mode's name.
/// </summary>
public class UIManager : Singleton<UIManager>
{
	public Canvas introCanvas;

	public TextMeshProUGUI banner;

	public string Playmode => BigHead.Instance.playMode.ToString();

	public void ShowBanner(string key)
	{
		banner.text = LocalizationManager.GetTranslation(key);
		banner.gameObject.SetActive(true);
	}
}
