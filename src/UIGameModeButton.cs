using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGameModeButton : MonoBehaviour
{
	/// <summary>
	/// Identifies which mode this button represents; set per instance in the Inspector.
	/// </summary>
	public GameMode gameMode;

	public GameObject lockRoot;

	public TextMeshProUGUI progressLabel;

	public Image button;

	public Material material;

	/// <summary>
	/// Puts the button at its mode's place; it stays locked (the lock, the metres driven of those
	/// needed, the locked material) until the player has driven the mode's metres; unlocked, its click goes to the mode.
	/// </summary>
	public void Setup(UnityAction goToMode)
	{
		GameModesQuery query = GameModesQuery.Load();
		int meters = query.GetGameModeMetersToUnlock(gameMode);
		float driven = ManagerDAO.Instance.PlayerInfo.totalMetersDriven;
		bool locked = driven < meters;
		lockRoot.SetActive(locked);
		progressLabel.text = locked ? string.Format("{0}/{1}", (int)driven, meters) : "";
		button.material = locked ? material : null;
		transform.SetSiblingIndex(query.GetGameModePosition(gameMode));
		GetComponent<Button>().onClick.RemoveListener(goToMode);
		if (!locked)
			GetComponent<Button>().onClick.AddListener(goToMode);
	}
}
