/*
 * Plays the assigned gameplay sound effect each time this object is enabled, and on demand through
 * PlayAudio.
 */
using UnityEngine;
using Audio.ManagerAudio;

public class GamePlayElementDemo : MonoBehaviour
{
    [SerializeField]
    private GameplayFX_AudioEvent FX_AudioEvent;


	private void OnEnable()
    {
        PlayAudio();
    }

	public void PlayAudio()
	{
		FX_AudioEvent.ReproduceGameplayFXSoundEffect();
    }
}
