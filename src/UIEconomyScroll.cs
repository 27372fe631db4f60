/*
 * Arranges the main menu's carousel of cards and pages through it on a timer. Awake caches the
 * ScrollRect, the snap component and every card, inactive ones included. Reset runs on enable and
 * again whenever a purchase, a daily reward claim or a remote config read is reported. Update
 * turns the snap page on a timer that pauses between OnBeginDrag and OnEndDrag.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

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

	public float scrollPageTime;

	private float scrollTimer;

	private bool scrolling;

	private void Awake()
	{
		scroll = GetComponent<ScrollRect>();
		horizontalScrollSnap = GetComponent<HorizontalScrollSnap>();
		elements = GetComponentsInChildren<UIEconomyScrollElement>(true);
		canvas = GetComponentInParent<GraphicRaycaster>();
	}

	private void OnEnable()
	{
		InAppsManager.PurchaseDone += OnPurchaseDone;
		ManagerRewards.OnDailyRewardClaim += OnDailyRewardClaim;
		ManagerResourcesRemoteConfig.OnRemoteConfigReaded += OnRemoteConfigReaded;
		Reset();
	}

	private void OnDisable()
	{
		InAppsManager.PurchaseDone -= OnPurchaseDone;
		ManagerRewards.OnDailyRewardClaim -= OnDailyRewardClaim;
		ManagerResourcesRemoteConfig.OnRemoteConfigReaded -= OnRemoteConfigReaded;
	}

	private void OnPurchaseDone(StoreItem item, bool currentPurchase)
	{
		Reset();
	}

	private void OnDailyRewardClaim(int dailyIndex, CarID carID)
	{
		Reset();
	}

	private void OnRemoteConfigReaded()
	{
		Reset();
	}

	/// <summary>
	/// Pages the active cards in the order of the remote config, with a toggle each; the others wait
	/// under disabledContentParent.
	/// </summary>
	public void Reset()
	{
		// Setup must run first, since GetInvisibleElements and the OrderBy both read the
		// scrollItem it fills.
		foreach (UIEconomyScrollElement element in elements)
			element.Setup();
		UIEconomyScrollElement[] invisible = GetInvisibleElements();
		int page = 0;
		foreach (UIEconomyScrollElement element in elements.OrderBy(element => element.scrollItem.position))
		{
			bool visible = System.Array.IndexOf(invisible, element) < 0;
			element.transform.SetParent(visible ? scroll.content : disabledContentParent);
			// Moving each card to the end in sorted order makes sibling order follow position:
			// positions 2, 0, 1 end up as 0, 1, 2.
			element.transform.SetAsLastSibling();
			// Toggles go out in order, one per visible card; visible cards beyond toggles.Length
			// get none.
			if (page < toggles.Length && visible)
				toggles[page++].transform.SetParent(togglesActiveParent);
		}
		// Leftover toggles are parked: with 5 toggles and 3 visible cards, toggles 3 and 4 go
		// inactive.
		for (; page < toggles.Length; page++)
			toggles[page].transform.SetParent(togglesInActiveParent);
		// A rebuilt carousel waits a full scrollPageTime before its first page turn.
		scrollTimer = 0f;
	}

	/// <summary>
	/// Every scrollPageTime seconds the next card is shown, unless the user is dragging.
	/// </summary>
	private void Update()
	{
		if (scrolling)
			return;
		scrollTimer += Time.deltaTime;
		if (scrollTimer >= scrollPageTime)
		{
			scrollTimer = 0f;
			horizontalScrollSnap.NextScreen();
		}
	}

	private UIEconomyScrollElement[] GetInvisibleElements()
	{
		return elements.Where(element => !element.IsActive() || !element.scrollItem.visible).ToArray();
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		scrolling = true;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		scrolling = false;
		// After a drag the full interval starts again.
		scrollTimer = 0f;
	}
}
