/*
 * When the player enters, this unloads every other loaded sector scene and additively loads this
 * trigger's sector. Once loading completes it announces the zone to the level manager and the
 * sector to NewMapSectorLoaded listeners. Scene names are the Scenes enum's names.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadAdditiveSceneTrigger : MonoBehaviour
{
	private void Start()
	{
		// The map's sector scenes: one of them is loaded at a time.
		sectorScenes = new Scenes[] { Scenes.LA_02_SceneFOREST, Scenes.LA_02_SceneDESERT, Scenes.LA_02_SceneMOUNTAIN };
	}

	private void OnTriggerEnter(Collider other)
	{
		// Entries while a load is pending or once the sector is present do nothing, so repeated
		// entries start no second load.
		if (!other.CompareTag(Tags.PLAYER) || loadOperationPending || SceneIsLoaded())
		{
			return;
		}
		UnLoadPreviousScene();
		LoadScene();
	}

	private void OnDisable()
	{
	}

	private bool SceneIsLoaded()
	{
		return SceneManager.GetSceneByName(_sceneName.ToString()).isLoaded;
	}

	private void UnLoadPreviousScene()
	{
		int pending = 0;
		foreach (Scenes sector in sectorScenes)
		{
			if (sector != _sceneName && SceneManager.GetSceneByName(sector.ToString()).isLoaded)
			{
				pending++;
				unLoadOperationsPending = true;
				SceneManager.UnloadSceneAsync(sector.ToString()).completed += delegate
				{
					// The counter is shared by one call's callbacks, so with two sectors unloading
					// the handler runs once, on the second completion.
					if (--pending == 0)
					{
						OnAdditiveSyncScenesUnloaded();
					}
				};
			}
		}
	}

	private void OnAdditiveSyncScenesUnloaded()
	{
		unLoadOperationsPending = false;
	}

	private void LoadScene()
	{
		loadOperationPending = true;
		// The load starts as soon as the unloads are requested, without waiting for them.
		SceneManager.LoadSceneAsync(_sceneName.ToString(), LoadSceneMode.Additive).completed += delegate
		{
			OnAdditiveSyncSceneLoaded(_sceneName);
		};
	}

	/// <summary>
	/// The sector has loaded: the level of this trigger's zone has finished loading.
	/// </summary>
	private void OnAdditiveSyncSceneLoaded(Scenes scene)
	{
		loadOperationPending = false;
		// The zone event fires before the sector event.
		Action<Zone> loadFinished = Singleton<LevelManager>.Instance.onLoadFinished;
		if (loadFinished != null)
		{
			loadFinished(zone);
		}
		Action<Scenes> newMapSectorLoaded = NewMapSectorLoaded;
		if (newMapSectorLoaded != null)
		{
			newMapSectorLoaded(scene);
		}
	}

	public Scenes _sceneName;

	public Zone zone;

	private Scenes[] sectorScenes;

	private bool unLoadOperationsPending;

	private bool loadOperationPending;

	public static Action<Scenes> NewMapSectorLoaded;
}
