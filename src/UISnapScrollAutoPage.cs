/*
 * Turns the snap scroll to its next screen after timeToChangeScreen seconds without dragging or
 * lerping. Either of those resets the count.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class UISnapScrollAutoPage : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IEndDragHandler
{
	public ScrollRect scroll;

	public HorizontalScrollSnap scrollSnap;

	private float timer;

	[SerializeField]
	private float timeToChangeScreen;

	private bool dragging;

	private void Update()
	{
		if (this.dragging || this.scrollSnap._isLerping)
		{
			this.timer = 0f;
			return;
		}
		// Unscaled time keeps the count running while Time.timeScale is zero.
		this.timer += Time.unscaledDeltaTime;
		if (this.timer >= this.timeToChangeScreen)
		{
			this.timer = 0f;
			this.scrollSnap.NextScreen();
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		this.dragging = true;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		this.dragging = false;
	}
}
