using UnityEngine;

/// <summary>
/// The HUD shown while driving.
/// </summary>
public class AIM_DrivingHud : MonoBehaviour
{
	public GameObject wrongWayHud;

	/// <summary>
	/// Shows or hides the wrong-way warning.
	/// </summary>
	public void ToggleWrongWayHud(bool state)
	{
		wrongWayHud.SetActive(state);
	}
}
