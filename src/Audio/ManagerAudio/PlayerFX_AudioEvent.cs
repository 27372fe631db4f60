/*
 * Plays the player sound type stored in gameplayFXSoundType through the shared player controller.
 */
using UnityEngine;

namespace Audio.ManagerAudio {
public class PlayerFX_AudioEvent : MonoBehaviour
{
    public PLAYER_SOUND_TYPE gameplayFXSoundType;
    
    public void ReproducePlayerFXSoundEffect()
    {
        ManagerAudio.Instance.playerFX_AudioControllerManager.PlayPlayerSoundEffect(gameplayFXSoundType); 
    }
}
}
