/*
 * Forwards play, pause, unpause and stop requests for the zone set in music to the shared music
 * controller through ManagerAudio.Instance; PauseUnpauseMusic takes the state as a flag.
 */
using UnityEngine;

namespace Audio.ManagerAudio {
public class Music_AudioEvent : MonoBehaviour
{
	public MUSIC_ZONE music;
	
	public void PlayMusic()
	{
		ManagerAudio.Instance.music_AudioControllerManager.PlayMusic(music);
	}
	public void PauseUnpauseMusic(bool pause)
	{
		ManagerAudio.Instance.music_AudioControllerManager.PauseMusic(pause);
	}
	public void PauseMusic()
	{
		ManagerAudio.Instance.music_AudioControllerManager.PauseMusic();
	}
	public void UnPauseMusic()
	{
		ManagerAudio.Instance.music_AudioControllerManager.PauseMusic(false);
	}

	public void StopMusic()
	{
		ManagerAudio.Instance.music_AudioControllerManager.StopMusic();
	}
}
}
