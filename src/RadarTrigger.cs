using System;
using UnityEngine;

/// <summary>
/// Trigger volume that hides its toggle group and notifies Radar once the player's collider enters
/// it.
/// </summary>
public class RadarTrigger : MonoBehaviour
{
	private int playerLayer;

	public GameObject[] toggleGroup;

	public Action<RadarTrigger, float> RadarTriggered;

	private Audio.ManagerAudio.GAMEPLAY_FX_SOUND_TYPE audioFX;

	/// <summary>
	/// The radar challenge manager listens to RadarTriggered when it sets its radars up.
	/// </summary>
	private void Start()
	{
		playerLayer = LayerMask.NameToLayer("Player");
		audioFX = Audio.ManagerAudio.GAMEPLAY_FX_SOUND_TYPE.ObjectiveRadar;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == playerLayer)
		{
			// Hides the group before raising the event, so handlers already see it switched off.
			ToggleRadar(false);
			if (RadarTriggered != null)
			{
				// The car's speed through the radar, in km/h.
				Rigidbody car = other.GetComponentInParent<Rigidbody>();
				RadarTriggered(this, car ? car.velocity.magnitude * 3.6f : 0f);
			}
			Audio.ManagerAudio.ManagerAudio.Instance.gameplayFX_AudioControllerManager.PlayGameplayFXSoundEffect(audioFX, other.transform.position);
		}
	}

	public void ToggleRadar(bool state)
	{
		for (int i = 0; i < toggleGroup.Length; i++)
		{
			toggleGroup[i].SetActive(state);
		}
	}
}
