using System;

/// <summary>
/// The remote config that the managers wait for. It serves the defaults shipped with the game, so
/// it is ready once the bootstrap initializes it.
/// </summary>
public class ManagerResourcesRemoteConfig : Singleton<ManagerResourcesRemoteConfig>, IManagerable
{
	public bool CoppaDependency { get; set; }
	public bool initialized { get; set; }

	public bool CanInitialize() { return true; }

	public void Initialize(Action onInitialize = null)
	{
		initialized = true;
		onInitialize?.Invoke();
	}

	public void Restart() { }

	public void ApplicationPause() { }

	public void ApplicationResume() { }
}
