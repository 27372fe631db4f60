/*
 * Caches the required Button in Awake and receives pointer-enter events with an empty handler.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(UnityEngine.UI.Button))]
public class ButtonPressAddon : MonoBehaviour, IPointerEnterHandler {

	private UnityEngine.UI.Button button;

	private void Awake() {
		button = GetComponent<UnityEngine.UI.Button>();
	}

	public void OnPointerEnter(PointerEventData eventData) {
	}

}
