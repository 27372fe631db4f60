/*
 * Plays the configured UI sound through the shared UI controller, either when called or on pointer
 * down, since it implements IPointerDownHandler. StopAllUISoundEffects stops the controller's
 * shared source, which cuts UI sounds started by any component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

#pragma warning disable 108, 114

namespace Audio.ManagerAudio {
public class UI_AudioEvent : MonoBehaviour,IPointerDownHandler
{
    public UI_SOUND_TYPE uiSoundType;

    public void ReproduceUISoundEffect()
    {
        ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(uiSoundType);
    }
    public void StopAllUISoundEffects()
    {
        ManagerAudio.Instance.ui_AudioControllerManager.audioSource.Stop();
    }

    public void OnPointerDown(PointerEventData data)
    {
        ReproduceUISoundEffect_OnPointerDown();
    }
    public void ReproduceUISoundEffect_OnPointerDown()
    {
        ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(uiSoundType);
    }
}
}
