/*
 * Plays the water-splash clip as a one-shot on the assigned audio source, so repeated splashes can
 * overlap instead of restarting.
 */
using UnityEngine;

public class AIM_Crashable_PlayerCar_SFX : MonoBehaviour
{
    [Header( "WaterCollision" )]
    [SerializeField] private AudioSource PlayerCrashableAudioSource;
    [Header( "Clips" )]
    [SerializeField] private AudioClip WaterSplash;

    public void PlayWaterSplash()
    {
        PlayerCrashableAudioSource.PlayOneShot(WaterSplash);
    }
}
