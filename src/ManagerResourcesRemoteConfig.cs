using System;
using UnityEngine;

/// <summary>
/// The remote config that the managers wait for: it hands the game's own values (its scene's) to
/// FirebaseRemoteConfig as defaults and is ready once they have been read back, fetched or not.
/// </summary>
public class ManagerResourcesRemoteConfig : Singleton<ManagerResourcesRemoteConfig>, IManagerable
{
	public RemoteData remoteData;
	public FirebaseRemoteConfig firebaseRemoteConfig;
	private Action onInitializeCallback;

	/// <summary>
	/// Raised each time the remote values have been read into remoteData.
	/// </summary>
	public static Action OnRemoteConfigReaded;

	public bool CoppaDependency { get; set; }
	public bool initialized { get; set; }

	public bool CanInitialize() { return true; }

	public void Initialize(Action onInitialize = null)
	{
		onInitializeCallback = onInitialize;
		FirebaseRemoteConfig.StatusChanged += OnStatusChanged;
		firebaseRemoteConfig.Init(remoteData);
	}

	private void OnStatusChanged(FirebaseRemoteConfig.InnerState old, FirebaseRemoteConfig.InnerState current)
	{
		if (current != FirebaseRemoteConfig.InnerState.HandledFetched && current != FirebaseRemoteConfig.InnerState.FetchCooldown)
			return;
		OnRemoteConfigReaded?.Invoke();
		onInitializeCallback?.Invoke();
		onInitializeCallback = null;
	}

	public void Restart() { }

	public void ApplicationPause() { }

	public void ApplicationResume() { }
}
