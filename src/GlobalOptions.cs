using UnityEngine;

/// <summary>
/// Game-wide options (Resources/GlobalOptions).
/// </summary>
public class GlobalOptions : ScriptableObject
{
	public bool bSpawnSelectedCarAtStart;

	/// <summary>
	/// The game runs without a server: the player's own machine spawns the car.
	/// </summary>
	public static bool offline = true;
}
