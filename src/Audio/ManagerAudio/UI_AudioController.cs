/*
 * Plays a random clip of a UI sound type as a one-shot on the controller's own source, so several
 * can overlap; a type with no clips plays nothing.
 */
using UnityEngine;

namespace Audio.ManagerAudio {
public class UI_AudioController : AIMAudioController
{
    public UI_SOUND[] soundsArray;

    public void PlayUISoundEffect(UI_SOUND_TYPE UISound)
    {
        if (!initialized) { return; }
        if (soundsArray[(int)UISound].soundsArray.Length>0)
        {
            AudioClip uiSound = LocalizationManager.GetSwitchFX(soundsArray[(int)UISound].soundsArray[Random.Range(0, soundsArray[(int)UISound].soundsArray.Length)]);

            this.audioSource.PlayOneShot(uiSound);
        }
    }
}
}
