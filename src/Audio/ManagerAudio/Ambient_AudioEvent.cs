/*
 * Forwards play, pause, unpause and stop requests for the zone set in ambient to the shared
 * ambient controller reached through ManagerAudio.Instance.
 */
using UnityEngine;

#pragma warning disable 108, 114

namespace Audio.ManagerAudio {
public class Ambient_AudioEvent : MonoBehaviour
{
	public AMBIENT_ZONE ambient;

	public void PlayAmbient(){
		ManagerAudio.Instance.ambient_AudioControllerManager.PlayAmbient(ambient);
	}
	public void PauseUnpauseAmbient(bool pause)
	{
		ManagerAudio.Instance.ambient_AudioControllerManager.PauseAmbient(pause);
	}
	

	public void PauseAmbient()
	{
		ManagerAudio.Instance.ambient_AudioControllerManager.PauseAmbient();
	}
	public void UnPauseAmbient()
	{
		ManagerAudio.Instance.ambient_AudioControllerManager.PauseAmbient(false);
	}

	public void StopAmbient()
	{
		ManagerAudio.Instance.ambient_AudioControllerManager.StopAmbient();
	}
}
}
