using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Implements the begin and end drag handlers, so the EventSystem reports when the player starts
/// and releases a drag on this object.
/// </summary>
public class UIGarageScroll : MonoBehaviour, IEndDragHandler, IEventSystemHandler, IBeginDragHandler
{
	/// <summary>
	/// Raised with the id of a car; subscribers receive only the CarID, not the tile.
	/// </summary>
	public event global::System.Action<CarID> OnCarSelected;

	private void Awake()
	{
	}

	public void Init()
	{
	}

	public void SelectCar(UIGarageScrollItem item)
	{
	}

	/// <summary>
	/// Public overload taking a CarID; the tile-based overload stays private.
	/// </summary>
	public void SelectScrollItem(CarID id, bool immediate = false)
	{
	}

	private void SelectScrollItem(UIGarageScrollItem item, bool immediate = false)
	{
	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	public void RightScrollElement()
	{
	}

	public void LeftScrollElement()
	{
	}

	public void AnimateItems()
	{
	}

	static UIGarageScroll()
	{
	}

	private UIGarage pnGarage;

	public ScrollRect scroll;

	public UIScrollReposition scrollReposition;

	public UIGarageScrollItem scrollItemPrefab;

	private UIGarageScrollItem[] items;

	public Button btLeft;

	public Button btRight;

	/// <summary>
	/// Index into items, matched against each tile's elementIndex.
	/// </summary>
	private int currentElementIndex;

	/// <summary>
	/// Static, so one value is shared by every garage scroll instance.
	/// </summary>
	public static bool canCenter;
}
