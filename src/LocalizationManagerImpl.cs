using System;

/// <summary>
/// Every member is empty; initialization never invokes its callback and missing keys are ignored.
/// </summary>
public class LocalizationManagerImpl : LocalizationManager, IManagerable
{
	public bool CoppaDependency { get; set; }

	public override bool initialized { get; set; }

	public void Restart()
	{
	}

	public void Initialize(Action onInitialize)
	{
	}

	public override void KeyNotFound(string localizationKey)
	{
	}

	public void ApplicationPause()
	{
	}

	public void ApplicationResume()
	{
	}
}
