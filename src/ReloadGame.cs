using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReloadGame : MonoBehaviour
{
	public void Start ()
	{
		StartCoroutine(LoadPrestart ());
	}

	/// <summary>
	/// Checks once per frame until the managers report initialization, then loads the pre-start scene.
	/// </summary>
	IEnumerator LoadPrestart ()
	{
		while (!Managers.Instance.IsInitialized) {
			yield return null;
		}
		SceneManager.LoadScene (Scenes.LV_000PreStart.ToString ());
	}
}
