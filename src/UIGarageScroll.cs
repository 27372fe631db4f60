/*
 * Builds a horizontal carousel of car tiles and keeps one of them selected. Init creates a tile
 * for each car in the garage's pool, passes their transforms to UIScrollReposition, and selects
 * the player's stored car without animation. The other methods index the items array, so Init must
 * run first. Tile clicks, the arrow buttons, drag release and reset all end in the private
 * SelectScrollItem. It stores the index, has the repositioner centre the tile, and raises
 * OnCarSelected.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGarageScroll : MonoBehaviour, IEndDragHandler, IEventSystemHandler, IBeginDragHandler
{
	/// <summary>
	/// Raised with the car of each newly selected tile; every tile subscribes in its Init to toggle
	/// its selected background.
	/// </summary>
	public event global::System.Action<CarID> OnCarSelected;

	private void Awake()
	{
		btLeft.onClick.AddListener(LeftScrollElement);
		btRight.onClick.AddListener(RightScrollElement);
	}

	/// <summary>
	/// One tile per car of the garage's pool, then the player's car is centred.
	/// </summary>
	public void Init()
	{
		pnGarage = FindObjectOfType<UIGarage>();
		items = new UIGarageScrollItem[pnGarage.carsPool.Length];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = Instantiate(scrollItemPrefab, scroll.content);
			items[i].Init(pnGarage.carsPool[i].carInfo, this, i);
		}
		scrollReposition.rectTransforms = items.Select(item => item.rectTransform).ToArray();
		scrollReposition.Init();
		scrollIsReady = true;
		SelectScrollItem(ManagerDAO.Instance.PlayerInfo.selectedCar, true);
	}

	public void SelectCar(UIGarageScrollItem item)
	{
		SelectScrollItem(item);
	}

	public void SelectScrollItem(CarID id, bool immediate = false)
	{
		// Does nothing when no tile carries the id.
		UIGarageScrollItem item = items.FirstOrDefault(x => x.carInfo.carID == id);
		if (item != null)
			SelectScrollItem(item, immediate);
	}

	private void SelectScrollItem(UIGarageScrollItem item, bool immediate = false)
	{
		currentElementIndex = item.elementIndex;
		changingCar = true;
		scrollReposition.ElementSelected(item.rectTransform, immediate);
		OnCarSelected?.Invoke(item.carInfo.carID);
	}

	/// <summary>
	/// A released drag centres the tile nearest to where the scroll stopped.
	/// </summary>
	public void OnEndDrag(PointerEventData eventData)
	{
		canCenter = true;
		// Maps the normalized position to the nearest index: with 5 tiles at 0.6, 0.6 × 4 = 2.4
		// rounds to tile 2, and the clamp keeps overscroll past either end inside the array.
		SelectScrollItem(items[Mathf.Clamp(Mathf.RoundToInt(scroll.horizontalNormalizedPosition * (items.Length - 1)), 0, items.Length - 1)]);
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		canCenter = false;
	}

	public void RightScrollElement()
	{
		// Stops at the last tile rather than wrapping to the first.
		SelectScrollItem(items[Mathf.Min(currentElementIndex + 1, items.Length - 1)]);
	}

	public void LeftScrollElement()
	{
		SelectScrollItem(items[Mathf.Max(currentElementIndex - 1, 0)]);
	}

	public void AnimateItems()
	{
		// Staggers each tile's scale-in by 0.05 s per index, so the tenth tile starts after 0.45
		// s.
		for (int i = 0; i < items.Length; i++)
			items[i].AnimateItem(i * ITEM_ANIMATION_DELAY);
	}

	/// <summary>
	/// Centres the selected car again at once.
	/// </summary>
	public void ResetScrollPosition()
	{
		SelectScrollItem(items[currentElementIndex], true);
	}

	public void UpdateCarInList()
	{
		foreach (UIGarageScrollItem item in items)
			item.UpdateItemFromId(item.carInfo.carID);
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

	private int currentElementIndex;

	/// <summary>
	/// Static, so every instance shares it: false from the start of a drag until the drag ends.
	/// </summary>
	public static bool canCenter;

	private const float ITEM_ANIMATION_DELAY = 0.05f;

	public bool scrollIsReady { get; private set; }

	/// <summary>
	/// Set while a car is being selected; the garage clears it when it shows.
	/// </summary>
	[global::System.NonSerialized]
	public bool changingCar;

	[Header("Highlights")]
	public RectTransform coinsGroup;

	public RectTransform gemsGroup;

	public HorizontalLayoutGroup horizontalLayoutGroup;
}
