/*
 * Plays the configured gameplay sound type at this object's current position through the shared
 * gameplay controller.
 */
using UnityEngine;

namespace Audio.ManagerAudio {
public class GameplayFX_AudioEvent : MonoBehaviour
{
    public GAMEPLAY_FX_SOUND_TYPE gameplayFXSoundType;
    
    public void ReproduceGameplayFXSoundEffect()
    {
        ManagerAudio.Instance.gameplayFX_AudioControllerManager.PlayGameplayFXSoundEffect(gameplayFXSoundType, transform.position);
    }
}
}
