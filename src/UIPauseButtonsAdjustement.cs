/*
 * Resizes a row to the number of its active children and places those children at even steps. Both
 * are measured from the size the panel had at Awake, so repeated calls do not add up.
 */
using UnityEngine;

public class UIPauseButtonsAdjustement : MonoBehaviour
{
	private void Awake()
	{
		this.panelSize = ((RectTransform)base.transform).sizeDelta;
		this.CheckActiveButtonsCount();
	}

	private void CheckActiveButtonsCount()
	{
		RectTransform rectTransform = (RectTransform)base.gameObject.transform;
		this.activeButtons = 0;
		foreach (object obj in rectTransform.transform)
		{
			Transform transform = (Transform)obj;
			if (transform.gameObject.activeSelf)
			{
				int num = this.activeButtons;
				this.activeButtons = num + 1;
			}
		}
	}

	public void RelocateButtons()
	{
		// Counted again here, so buttons toggled since are reflected in the width.
		this.CheckActiveButtonsCount();
		// Four active children keep the Awake width. Each child more or fewer changes the width by
		// widthIndexOffset, so 6 children with an offset of 100 add 200.
		Vector2 vector = this.panelSize + new Vector2((float)(this.activeButtons - 4) * this.widthIndexOffset, 0f);
		((RectTransform)base.transform).sizeDelta = vector;
		RectTransform rectTransform = (RectTransform)base.gameObject.transform;
		int num = 0;
		foreach (object obj in rectTransform.transform)
		{
			Transform transform = (Transform)obj;
			RectTransform rectTransform2 = (RectTransform)transform;
			if (transform.gameObject.activeSelf)
			{
				Vector2 localPosition = rectTransform2.localPosition;
				int num2 = num;
				num = num2 + 1;
				// Inactive children are skipped, so no gaps appear. With an Awake width of 400,
				// the active children sit at x 0, 200 and 400.
				localPosition.x = (float)num2 * (this.panelSize.x / 2f);
				rectTransform2.localPosition = localPosition;
			}
		}
	}

	public float widthIndexOffset;

	private Vector2 panelSize;

	private int activeButtons;
}
