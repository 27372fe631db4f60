using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The default play scene for the free and checkpoint modes: loading it spawns the player, and
/// PlayerIsReady tells of it once the scene has loaded.
/// </summary>
public static class ManagerCheckpoints
{
    public static Action PlayerIsReady;

    public static void LoadDefaultScene()
    {
        UnityEngine.Events.UnityAction<Scene, LoadSceneMode> loaded = null;
        loaded = (scene, mode) =>
        {
            SceneManager.sceneLoaded -= loaded;
            PlayerIsReady?.Invoke();
        };
        SceneManager.sceneLoaded += loaded;
        SceneManager.LoadScene(Scenes.LV_02Game.ToString());
    }
}
