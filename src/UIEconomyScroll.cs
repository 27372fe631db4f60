using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Implements the drag begin and end handlers so the carousel can tell user drags apart from its
/// own timed paging.
/// </summary>
public class UIEconomyScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
	private ScrollRect scroll;

	private HorizontalScrollSnap horizontalScrollSnap;

	private UIEconomyScrollElement[] elements;

	public Toggle[] toggles;

	public Transform togglesActiveParent;

	public Transform togglesInActiveParent;

	public Transform disabledContentParent;

	private GraphicRaycaster canvas;

	/// <summary>
	/// Seconds between automatic page turns; read against scrollTimer.
	/// </summary>
	public float scrollPageTime;

	private float scrollTimer;

	/// <summary>
	/// Set while the user is dragging.
	/// </summary>
	private bool scrolling;

	private void Awake()
	{

	}

	private void OnEnable()
	{

	}

	private void OnDisable()
	{

	}

	private void OnPurchaseDone(StoreItem item, bool currentPurchase)
	{

	}

	private void OnDailyRewardClaim(int dailyIndex, CarID carID)
	{

	}

	private void OnRemoteConfigReaded()
	{

	}

	public void Reset()
	{

	}

	private void Update()
	{

	}

	/// <summary>
	/// Returns null rather than an empty array, so callers must null-check before iterating.
	/// </summary>
	private UIEconomyScrollElement[] GetInvisibleElements()
	{
		return null;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{

	}

	public void OnEndDrag(PointerEventData eventData)
	{

	}
}
