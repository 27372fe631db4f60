using System;
using UnityEngine;

/// <summary>
/// Tells the play scene which zone of the map has finished loading.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public Action<Zone> onLoadFinished;
}
