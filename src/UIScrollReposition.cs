using UnityEngine;
using UnityEngine.UI;

public class UIScrollReposition : MonoBehaviour
{
	public void Init()
	{
	}

	public void ElementSelected(RectTransform scrollbarTarget, bool immediate = false)
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Fields the Inspector assigns: the element transforms and the point elements are centred on.
	/// </summary>
	public RectTransform[] rectTransforms;

	public ScrollRect scrollRect;

	public RectTransform centerElementPosition;

	/// <summary>
	/// Distance between elements in normalized scroll units, the 0 to 1 range of ScrollRect
	/// positions.
	/// </summary>
	private float normalizedDistanceBetweenElements;

	/// <summary>
	/// from and to are scroll positions; the timer tracks progress between them.
	/// </summary>
	private Vector2 from;

	private Vector2 to;

	private RectTransform scrollbarTarget;

	private float timer;

	/// <summary>
	/// curveToCenter shapes the motion and timeToCenter sets its length.
	/// </summary>
	[Header("Animations")]
	public AnimationCurve curveToCenter;

	public float timeToCenter;
}
