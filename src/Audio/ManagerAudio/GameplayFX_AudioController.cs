/*
 * Plays a randomly chosen clip for a gameplay sound type at a world position, with the volume
 * taken from that type's mixer group.
 */
using UnityEngine;

namespace Audio.ManagerAudio {
public class GameplayFX_AudioController : AIMAudioController
{
    public GameplayFX_SOUND[] soundsArray;

    public void PlayGameplayFXSoundEffect(GAMEPLAY_FX_SOUND_TYPE GameplayFXSound, Vector3 positionToPlay)
    {
        if (!initialized) { return; }
        if (soundsArray[(int)GameplayFXSound].soundsArray.Length > 0)
        {
            AudioClip gameplayFXSound = LocalizationManager.GetSwitchFX(soundsArray[(int)GameplayFXSound].soundsArray[Random.Range(0, soundsArray[(int)GameplayFXSound].soundsArray.Length)]);
            
            // The volume is read from the mixer's exposed parameter named after the group, in
            // decibels, and converted to linear. If the mixer has no such parameter, GetFloat
            // fails and 0.1 is used.
            AudioSource.PlayClipAtPoint(gameplayFXSound, positionToPlay, soundsArray[(int)GameplayFXSound].mixerGroup.audioMixer.GetFloat(soundsArray[(int)GameplayFXSound].mixerGroup.name, out float databaseValue) ? Misc.Functions.ConvertDecibelToLinear(databaseValue) : 0.1f);
        }
    }
}
}
