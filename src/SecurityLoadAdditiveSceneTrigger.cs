using UnityEngine;
using UnityEngine.SceneManagement;

public class SecurityLoadAdditiveSceneTrigger : MonoBehaviour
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
		// A safety net: the player reaching it loads its sector if no other trigger has.
		if (!other.CompareTag(Tags.PLAYER) || SceneIsLoaded())
		{
			return;
		}
		SceneManager.LoadSceneAsync(_sceneName.ToString(), LoadSceneMode.Additive).completed += delegate
		{
			OnAdditiveSyncSceneLoaded(_sceneName);
		};
	}

	private void OnDisable()
	{
	}

	private bool SceneIsLoaded()
	{
		return SceneManager.GetSceneByName(_sceneName.ToString()).isLoaded;
	}

	/// <summary>
	/// The sector has loaded: as with a sector trigger, the level of this net's zone has finished loading.
	/// </summary>
	private void OnAdditiveSyncSceneLoaded(Scenes scene)
	{
		Singleton<LevelManager>.Instance.onLoadFinished?.Invoke(zone);
		LoadAdditiveSceneTrigger.NewMapSectorLoaded?.Invoke(scene);
	}

	public Scenes _sceneName;

	public Zone zone;
}
