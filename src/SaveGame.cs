using UnityEngine;

/// <summary>
/// The saved game's global data beside the player's records: the premium mode and the interactables
/// that bundles make available, kept in PlayerPrefs.
/// </summary>
public static class SaveGame
{
	public static bool premiumMode
	{
		get { return PlayerPrefs.GetInt(nameof(premiumMode), 0) == 1; }
		set { PlayerPrefs.SetInt(nameof(premiumMode), value ? 1 : 0); }
	}

	/// <summary>
	/// Whether the interactable is available; makeAvailable makes it so first.
	/// </summary>
	public static bool GetInteractableAvailability(InteractableID interactable, bool makeAvailable)
	{
		string key = "interactable_" + interactable;
		if (makeAvailable)
			PlayerPrefs.SetInt(key, 1);
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	/// <summary>
	/// Writes the player's records and the preferences.
	/// </summary>
	public static void SaveGlobalData()
	{
		ManagerDAO.Instance.Save();
		PlayerPrefs.Save();
	}
}
