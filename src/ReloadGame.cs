using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MelraVia;
using MelraVia.Cloud;
using OneLineIn.Utils;

public class ReloadGame : MonoBehaviour
{
	public void Start ()
	{
		StartCoroutine(LoadPrestart ());
	}

	/// <summary>
	/// Checks once per frame until the game state reports initialization.
	/// </summary>
	IEnumerator LoadPrestart ()
	{
		while (!WorldState.AewGame.IsInitialized) {
			yield return null;
		}
	}
}
