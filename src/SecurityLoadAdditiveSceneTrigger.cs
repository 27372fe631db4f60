using UnityEngine;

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
	}

	private void OnDisable()
	{
	}

	private bool SceneIsLoaded()
	{
		return default;
	}

	private void OnAdditiveSyncSceneLoaded(Scenes scene)
	{
	}

	public Scenes _sceneName;
}
