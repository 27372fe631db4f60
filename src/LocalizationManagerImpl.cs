using System;
using UnityEngine;

/// <summary>
/// The localization manager that the bootstrap holds: the table is loaded in Awake, so it is ready to initialize at once;
/// the player's saved language is applied once the game has loaded.
/// </summary>
public class LocalizationManagerImpl : LocalizationManager, IManagerable
{
	public bool CoppaDependency { get; set; }

	public override bool initialized { get; set; }

	public override LocalizationManager.Language GetSystemLanguage()
	{
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Spanish: return Language.ES;
			case SystemLanguage.Portuguese: return Language.PT;
			case SystemLanguage.German: return Language.DE;
			case SystemLanguage.Italian: return Language.IT;
			case SystemLanguage.French: return Language.FR;
			default: return Language.EN;
		}
	}

	void OnEnable()
	{
		Managers.OnLoadComplete += ReadSavedLanguage;
	}

	void OnDisable()
	{
		Managers.OnLoadComplete -= ReadSavedLanguage;
	}

	/// <summary>
	/// Once the game has loaded, the language saved in the player record replaces the device language; a player who
	/// never chose one keeps the device language, which is then saved.
	/// </summary>
	void ReadSavedLanguage()
	{
		Language saved = ManagerDAO.Instance.PlayerInfo.currentLanguage;
		SetLanguage(saved == Language.NONE ? GetSystemLanguage() : saved);
	}

	public bool CanInitialize()
	{
		return true;
	}

	public void Restart()
	{
	}

	public void Initialize(Action onInitialize)
	{
		onInitialize?.Invoke();
	}

	public override void KeyNotFound(string localizationKey)
	{
		Debug.LogWarning("Localization key not found: " + localizationKey);
	}

	public void ApplicationPause()
	{
	}

	public void ApplicationResume()
	{
	}
}
