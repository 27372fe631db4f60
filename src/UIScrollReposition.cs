/*
 * Moves a horizontal ScrollRect so a chosen element lands at its evenly spaced normalized
 * position, either jumping there or easing along curveToCenter in Update. Init must run after
 * rectTransforms is set, since the spacing comes from their count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScrollReposition : MonoBehaviour
{
	public void Init()
	{
		// With 5 elements the spacing is 1 / 4 = 0.25, so element 3 maps to 0.75; a single element
		// gets 0, which avoids dividing by zero.
		normalizedDistanceBetweenElements = rectTransforms.Length > 1 ? 1f / (rectTransforms.Length - 1) : 0f;
		scrollbarTarget = null;
	}

	/// <summary>
	/// Moves the scroll so the element sits on the centre: at once, or over timeToCenter.
	/// </summary>
	public void ElementSelected(RectTransform scrollbarTarget, bool immediate = false)
	{
		from = new Vector2(scrollRect.horizontalNormalizedPosition, 0f);
		to = new Vector2(global::System.Array.IndexOf(rectTransforms, scrollbarTarget) * normalizedDistanceBetweenElements, 0f);
		this.scrollbarTarget = scrollbarTarget;
		// A full timer makes Update skip the jump case, while 0 starts the eased move.
		timer = immediate ? timeToCenter : 0f;
		if (immediate)
			scrollRect.horizontalNormalizedPosition = to.x;
	}

	private void Update()
	{
		if (scrollbarTarget == null || timer >= timeToCenter)
			return;
		timer += Time.deltaTime;
		scrollRect.horizontalNormalizedPosition = Mathf.Lerp(from.x, to.x, curveToCenter.Evaluate(Mathf.Clamp01(timer / timeToCenter)));
	}

	public RectTransform[] rectTransforms;

	public ScrollRect scrollRect;

	public RectTransform centerElementPosition;

	private float normalizedDistanceBetweenElements;

	private Vector2 from;

	private Vector2 to;

	private RectTransform scrollbarTarget;

	private float timer;

	[Header("Animations")]
	public AnimationCurve curveToCenter;

	public float timeToCenter;
}
