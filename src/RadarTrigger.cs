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

	private Audio.ManagerAudio.GameplayFX_AudioEvent audioFX;

	private void Start()
	{
		playerLayer = LayerMask.NameToLayer("Player");
		// Subscribes in Start, so Radar.instance must already exist when this object starts.
		RadarTriggered += Radar.instance.OnTriggeredRadar;
		audioFX = Audio.ManagerAudio.GameplayFX_AudioEvent.ObjectiveRadar;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == playerLayer)
		{
			// Hides the group before raising the event, so handlers already see it switched off.
			ToggleRadar(false);
			if (RadarTriggered != null)
			{
				RadarTriggered(this, 0f);
			}
			if (PlayerInformation.Instance != null && PlayerInformation.Instance.PlayerMovement != null)
			{
				Audio.ManagerAudio.instance.PlayEventGameplayFX(clip: Audio.ManagerAudio.instance.gameplayFXClips[(uint)audioFX].clip, clipEnum: audioFX, source: PlayerInformation.Instance.PlayerMovement.transform);
			}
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
