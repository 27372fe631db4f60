/*
 * On start, additively loads the chosen scene asynchronously unless a scene by that enum name is
 * already loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadAdditiveScene : MonoBehaviour
{
	private void Start()
	{
		if (!SceneManager.GetSceneByName(_additiveScene.ToString()).isLoaded)
		{
			SceneManager.LoadSceneAsync(_additiveScene.ToString(), LoadSceneMode.Additive);
		}
	}

	public Scenes _additiveScene;
}
