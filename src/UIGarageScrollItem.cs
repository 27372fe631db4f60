using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGarageScrollItem : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	/// <summary>
	/// Position of this tile in the garage list, assigned through Init.
	/// </summary>
	public int elementIndex { get; set; }

	/// <summary>
	/// Receives the owning scroll and the tile's index in the list.
	/// </summary>
	public void Init(CarInfo carInfo, UIGarageScroll scroll, int index)
	{
	}

	/// <summary>
	/// Takes a CarID as well as the texture, so a handler can tell which car a render texture
	/// belongs to.
	/// </summary>
	private void OnRenderTextureChanged(CarID _carID, RenderTexture renderTexture)
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void OnCarClaimed(CarID carID)
	{
	}

	private void OnCarOwned(CarID carID)
	{
	}

	private void UpdateItemFromId(CarID carID)
	{
	}

	private void UpdateItemFromBundle(BundleID bundleId)
	{
	}

	private void OnPurchaseDone(StoreItem item, bool success)
	{
	}

	private void UpdateItemFromDaily(int currency, CarID car)
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
	}

	private void UpdateAlertState()
	{
	}

	private void UpdateFadeBG()
	{
	}

	private void UpdateSelectedStatus(CarID id)
	{
	}

	/// <summary>
	/// Takes the ScrollRect's normalized scroll position as a Vector2.
	/// </summary>
	private void UpdateScroll(Vector2 valueChanged)
	{
	}

	/// <summary>
	/// The delay lets callers stagger the animation across tiles.
	/// </summary>
	public void AnimateItem(float delay)
	{
	}

	private UIGarageScroll scroll;

	private ScrollRect scrolRect;

	public RectTransform rectTransform;

	public CarInfo carInfo;

	public RawImage spCarIconRaw;

	public GameObject warningUnlockedParent;

	public GameObject selectedBG;

	public GameObject lockedIcon;

	public GameObject fadeBG;

	public Audio.ManagerAudio.UI_AudioEvent audio_event;

	public CanvasGroup canvasGroup;

	/// <summary>
	/// Hidden in the Inspector but public, so other scripts can read and set it.
	/// </summary>
	[HideInInspector]
	public UIGarageScrollItem.CanvasGroupAlphaState currentStuffState;

	private UIGarageScrollItem.CanvasGroupAlphaState previousStuffState;

	private float alphaValue;

	/// <summary>
	/// Fade and scale tweens are kept separately, so each can be handled on its own.
	/// </summary>
	private Tweener fadeTween;

	private Tweener scaleTween;

	/// <summary>
	/// none is the first member, so it is the default value of a fresh field.
	/// </summary>
	public enum CanvasGroupAlphaState
	{
		none,
		disabled,
		enabled
	}
}
