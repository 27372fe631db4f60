using Audio;
using UnityEngine;

/// <summary>
/// Pickup that carries a BlueprintID; Unity calls OnTriggerEnter only if this object or the other
/// one has a Rigidbody.
/// </summary>
public class Blueprint : MonoBehaviour
{
	/// <summary>
	/// Set per instance in the Inspector.
	/// </summary>
	public BlueprintID blueprint;

	private BlueprintInfo blueprintInfo;

	private Audio.ManagerAudio.GameplayFX_AudioEvent fx_sound;

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	public void ItemPicked()
	{
	}
}
