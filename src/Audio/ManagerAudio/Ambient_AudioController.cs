/*
 * Plays ambient audio per zone. PlayAmbient picks a random clip from the zone's entry in
 * ambientZoneArray, indexed by the zone's enum value, and starts it on the controller's audio
 * source. Update then compares the elapsed time with the clip length and starts another random
 * clip of the same zone once less than fadeTime is left. PauseAmbient and StopAmbient share the
 * zone and paused state with these, and nothing plays until the manager sets initialized.
 */
using UnityEngine;
using UnityEngine.Audio;

#pragma warning disable 108, 114

namespace Audio.ManagerAudio {
public class Ambient_AudioController : AIMAudioController {
	public Ambient_Data[] ambientZoneArray;
	public float fadeTime;
	private AMBIENT_ZONE currentAmbientZone;
	private bool paused = false;
	
	private float startClipTime;
	private float clipTimeLength;
	private float pauseClipTime;

	private AudioClip selectedClip;
	
	

	public void OnDisable () {
		StopAmbient();
	}

	public void PlayAmbient(AMBIENT_ZONE ambientZone) {
		if (!initialized) { return; }
		// While paused, the zone is only recorded for the unpause, but a request for none stops
		// playback at once.
		if (paused) {
			currentAmbientZone = ambientZone;
			if (ambientZone == AMBIENT_ZONE.none) {
				StopAmbient();
				return;
			}
			return;
		}

        // Asking for the zone already playing keeps the current track instead of restarting it.
        if (audioSource.isPlaying && currentAmbientZone == ambientZone) return;

        currentAmbientZone = ambientZone;

        this.SelectNewRandomTrack();
        this.ResetTimers();
		
		audioSource.time = 0f;
	}

	public void StopAmbient() {
		currentAmbientZone = AMBIENT_ZONE.none;
		audioSource.Stop();
	}
	
	public void PauseAmbient(bool pause = true) {
		if(pause == true && paused == true) return;
		if(pause == false && paused == false) return;
		
		paused = pause;

		// Pausing stops the source, so the track position is lost. Unpausing starts a fresh track
		// of the zone asked for last, if any.
		if (paused) {
			audioSource.Stop();
		} else if (currentAmbientZone != AMBIENT_ZONE.none) {
			PlayAmbient(currentAmbientZone);
		}
	}
	
	private void ResetTimers() {
		if (!selectedClip) return;
		// fadeTime is rewritten to 20% of the clip, so Update switches once 80% has elapsed; a 50
		// s clip gets fadeTime 10 and is replaced after about 40 s.
		fadeTime = selectedClip.length * 0.20f;
		startClipTime = Time.time;
		clipTimeLength = selectedClip.length;
	}

	private void Update() {
		if(currentAmbientZone == AMBIENT_ZONE.none) return;
		if(paused) return;
		
		float timeToCheck = Time.time - startClipTime;
		float timeRemaining = clipTimeLength - timeToCheck;

		if (timeRemaining < fadeTime) {
			SelectNewRandomTrack();
			ResetTimers();
		}
	}

	private void SelectNewRandomTrack() {
		if(currentAmbientZone == AMBIENT_ZONE.none && !selectedClip) return;
		if(!initialized) return;
		if(ambientZoneArray[(int)currentAmbientZone].soundsArray.Length <= 0) return;

        selectedClip = LocalizationManager.GetSwitchFX(ambientZoneArray[(int)currentAmbientZone].soundsArray[Random.Range(0, ambientZoneArray[(int)currentAmbientZone].soundsArray.Length)]);


        audioSource.clip = selectedClip;

        audioSource.Play();
	}
}
}
