/*
 * Opens the free-camera screen as soon as a pointer presses this object, without waiting for
 * release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEnterFreeCameraClickable : MonoBehaviour, IPointerDownHandler, IEventSystemHandler {

    /// <summary>
    /// Opens the photo mode.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
        UINavigationManager.Instance.ShowScreen<UIFreeCamMode>();
    }
}
