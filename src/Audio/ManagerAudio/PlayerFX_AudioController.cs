/*
 * Plays the single clip set for a player sound type as a one-shot on the controller's source, once
 * the manager has initialized it.
 */
using UnityEngine;

namespace Audio.ManagerAudio {
public class PlayerFX_AudioController : AIMAudioController
{
    public PLAYER_SOUND[] soundsArray;

    public void PlayPlayerSoundEffect(PLAYER_SOUND_TYPE PlayerSound)
    {
        if (!initialized) { return; }
        audioSource.PlayOneShot(LocalizationManager.GetSwitchFX(soundsArray[(int)PlayerSound].clip));
    }
}
}
