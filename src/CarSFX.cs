using UnityEngine;

/// <summary>
/// The car's engine and breakdown sounds and the breakdown effects.
/// </summary>
public class CarSFX : MonoBehaviour
{
	public AudioSource engineSFX;

	public AudioSource brokenSFX;

	public GameObject brokenVFX;
}
