using System;
using UnityEngine;

/// <summary>
/// The localization manager that the bootstrap holds: the table is loaded in Awake, so it is ready to initialize at once.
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
