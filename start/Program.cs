// The start: the engine's part of starting the game. Unity loads the first scene, LV_00Start, whose boot
// object creates the managers; here that object is created directly, then the frame loop runs in real
// time until Application.Quit or --frames N.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

int frames = Array.IndexOf(args, "--frames") is int i && i >= 0 ? int.Parse(args[i + 1]) : int.MaxValue;
SceneManager.buildScenes.AddRange(Enum.GetNames(typeof(Scenes)));
SceneManager.LoadScene(nameof(Scenes.LV_00Start));
Managers boot = Managers.Instance;
for (int frame = 0; frame < frames && !Engine.quitRequested; frame++)
{
    Engine.Step();
    Thread.Sleep(TimeSpan.FromSeconds(Engine.frameDuration));
}
Application.Quit();
