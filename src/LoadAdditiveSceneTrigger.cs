using System;
using UnityEngine;

public class LoadAdditiveSceneTrigger : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Unity calls this only if a collider is marked as a trigger and one of the two objects has a
	/// Rigidbody.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
	}

	private void OnDisable()
	{
	}

	private bool SceneIsLoaded()
	{
		return default;
	}

	private void UnLoadPreviousScene()
	{
	}

	private void OnAdditiveSyncScenesUnloaded()
	{
	}

	private void LoadScene()
	{
	}

	private void OnAdditiveSyncSceneLoaded(Scenes scene)
	{
	}

	public Scenes _sceneName;

	public Zone zone;

	private Scenes[] sectorScenes;

	private bool unLoadOperationsPending;

	private bool loadOperationPending;

	/// <summary>
	/// Static event; subscribers stay attached after a trigger is destroyed unless they
	/// unsubscribe.
	/// </summary>
	public static Action<Scenes> NewMapSectorLoaded;
}
