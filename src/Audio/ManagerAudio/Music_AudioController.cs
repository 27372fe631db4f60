/*
 * Plays music per zone the same way ambient is handled. A random clip from the zone's entry in
 * musicZoneArray starts on the controller's source, and Update swaps in another random clip of
 * that zone once less than fadeTime is left. It differs from ambient in that a request for none
 * always stops playback, and pausing keeps the track position.
 */
using UnityEngine;

#pragma warning disable 108, 114

namespace Audio.ManagerAudio {
public class Music_AudioController : AIMAudioController {
	public Music_Data[] musicZoneArray;
	public float fadeTime;
	private MUSIC_ZONE currentMusicZone;
	private bool paused = false;
	
	private float startClipTime;
	private float clipTimeLength;
	private float pauseClipTime;

	private AudioClip selectedClip;

	public void OnDisable () {
		StopMusic();
	}
	
	public void PlayMusic(MUSIC_ZONE musicZone) {
		if (!initialized) { return; }
		if (musicZone == MUSIC_ZONE.none) {
			Debug.LogWarning("You are playing a silence");
			StopMusic();
			return;
		}
		// While paused, the zone is stored but nothing starts. Unpausing resumes the paused clip,
		// and the stored zone is used from the next track that Update selects.
		if (paused) {
			currentMusicZone = musicZone;
			return;
		}

		if (audioSource.isPlaying && currentMusicZone == musicZone) return;

		currentMusicZone = musicZone;
		
		this.SelectNewRandomTrack();
        this.ResetTimers();

		audioSource.time = 0f;
	}

	public void StopMusic() {
		currentMusicZone = MUSIC_ZONE.none;
		audioSource.Stop();
	}
	
	public void PauseMusic(bool pause = true) {
		if(pause == true && paused == true) return;
		if(pause == false && paused == false) return;
		
		paused = pause;
		
		// Unlike ambient, music uses Pause, which keeps the position, and unpausing resumes it.
		if (paused) {
			audioSource.Pause();
		} else {
			audioSource.UnPause();
		}
	}
	
	private void Update() {
		if(currentMusicZone == MUSIC_ZONE.none) return;
		if(paused) return;
		
		float timeToCheck = Time.time - startClipTime;
		float timeRemaining = clipTimeLength - timeToCheck;

		if (timeRemaining < fadeTime) {
			SelectNewRandomTrack();
			ResetTimers();
		}
	}
	
	private void ResetTimers() {
		if (!selectedClip) return;
		// fadeTime becomes 20% of the clip length, for example 12 s for a 60 s clip, so the switch
		// happens after about 48 s.
		fadeTime = selectedClip.length * 0.20f;
		startClipTime = Time.time;
		clipTimeLength = selectedClip.length;
	}
	
	/// <summary>
	/// Called with the default none while silent, it goes to PlayMusic, which logs a warning and
	/// stops.
	/// </summary>
	public void PlayMusicIfNotPlaying(MUSIC_ZONE musicZone = MUSIC_ZONE.none) {
		if (!audioSource.isPlaying)
			PlayMusic(musicZone);
	}

	private void SelectNewRandomTrack() {
		if(currentMusicZone == MUSIC_ZONE.none && !selectedClip) return;
		if(!initialized) return;
		if(musicZoneArray[(int)currentMusicZone].soundsArray.Length <= 0) return;

		selectedClip = LocalizationManager.GetSwitchFX(musicZoneArray[(int)currentMusicZone].soundsArray[Random.Range(0, musicZoneArray[(int)currentMusicZone].soundsArray.Length)]);

		audioSource.clip = selectedClip;
		
		audioSource.Play();
	}
}
}
