/*
 * One tile of the garage carousel: it shows a car's render texture and sets its lock, claim
 * warning and faded background from the car's owned and claimable state. Init must run first,
 * because it stores carInfo and wires the tile to the scroll's selection event and value callback.
 * While enabled, the tile listens to ownership, purchase, bundle and daily-offer events, and each
 * of them ends in UpdateItemFromId. A click hands the tile back to the scroll for selection.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGarageScrollItem : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public int elementIndex { get; set; }

	public void Init(CarInfo carInfo, UIGarageScroll scroll, int index)
	{
		this.carInfo = carInfo;
		this.scroll = scroll;
		this.elementIndex = index;
		scrolRect = scroll.scroll;
		scroll.OnCarSelected += UpdateSelectedStatus;
		scrolRect.onValueChanged.AddListener(UpdateScroll);
		spCarIconRaw.texture = carInfo.GetSpriteRenderTexture();
		UpdateItemFromId(carInfo.carID);
	}

	private void OnRenderTextureChanged(CarID _carID, RenderTexture renderTexture)
	{
		// Textures are broadcast for any car, so only the one matching this tile is applied.
		if (carInfo != null && _carID == carInfo.carID)
			spCarIconRaw.texture = renderTexture;
	}

	private void OnEnable()
	{
		ManagerCarInfo.RenderTextureChanged += OnRenderTextureChanged;
		CarInfo_DAO.CarClaimed += OnCarClaimed;
		CarInfo_DAO.CarOwned += OnCarOwned;
		InAppsManager.PurchaseDone += OnPurchaseDone;
		ManagerBundlesData.OnBundlePurchased += UpdateItemFromBundle;
		ManagerDailyChallenge.instance.weeklyRewards.OnChosenCarDailyOfferCompleted += UpdateItemFromDaily;
	}

	private void OnDisable()
	{
		ManagerCarInfo.RenderTextureChanged -= OnRenderTextureChanged;
		CarInfo_DAO.CarClaimed -= OnCarClaimed;
		CarInfo_DAO.CarOwned -= OnCarOwned;
		InAppsManager.PurchaseDone -= OnPurchaseDone;
		ManagerBundlesData.OnBundlePurchased -= UpdateItemFromBundle;
		ManagerDailyChallenge.instance.weeklyRewards.OnChosenCarDailyOfferCompleted -= UpdateItemFromDaily;
	}

	private void OnCarClaimed(CarID carID)
	{
		UpdateItemFromId(carID);
	}

	private void OnCarOwned(CarID carID)
	{
		UpdateItemFromId(carID);
	}

	public void UpdateItemFromId(CarID carID)
	{
		// Every handler passes through here, so updates for other cars, or arriving before Init,
		// are ignored.
		if (carInfo == null || carID != carInfo.carID)
			return;
		lockedIcon.SetActive(!carInfo.IsOwned());
		UpdateAlertState();
		UpdateFadeBG();
	}

	private void UpdateItemFromBundle(BundleID bundleId)
	{
		// Only a car sold inside the purchased bundle refreshes.
		if (carInfo != null && carInfo.carPrice.insideBundle && carInfo.carPrice.bundleID == bundleId)
			UpdateItemFromId(carInfo.carID);
	}

	private void OnPurchaseDone(StoreItem item, bool success)
	{
		// Any successful purchase refreshes the tile, since the bought item isn't matched to the
		// car here.
		if (success && carInfo != null)
			UpdateItemFromId(carInfo.carID);
	}

	private void UpdateItemFromDaily(int currency, CarID car)
	{
		UpdateItemFromId(car);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		scroll.SelectCar(this);
	}

	private void UpdateAlertState()
	{
		warningUnlockedParent.SetActive(carInfo.IsReadyToClaim());
	}

	private void UpdateFadeBG()
	{
		// Faded only when the car is neither owned nor ready to claim; a claimable car shows its
		// warning instead.
		fadeBG.SetActive(!carInfo.IsOwned() && !carInfo.IsReadyToClaim());
	}

	private void UpdateSelectedStatus(CarID id)
	{
		selectedBG.SetActive(id == carInfo.carID);
	}

	private void UpdateScroll(Vector2 valueChanged)
	{
		// The tile at the centre of the scroll is shown whole, the others faded.
		float distance = Mathf.Abs(valueChanged.x * (scroll.scroll.content.childCount - 1) - elementIndex);
		// The x value is normalized, so scaling by tile count minus one gives a fractional index:
		// with 5 tiles at 0.55, 0.55 × 4 = 2.2 lies within 0.5 of tile 2 only.
		currentStuffState = distance < 0.5f ? CanvasGroupAlphaState.enabled : CanvasGroupAlphaState.disabled;
		// Tweens only on a state change, so scrolling doesn't restart the fade every frame; the
		// previous state starts as none, so the first callback always tweens.
		if (currentStuffState == previousStuffState)
			return;
		previousStuffState = currentStuffState;
		alphaValue = currentStuffState == CanvasGroupAlphaState.enabled ? 1f : FADED_ALPHA;
		// Killing the running fade keeps two tweens from fighting over the alpha.
		fadeTween?.Kill();
		fadeTween = canvasGroup.DOFade(alphaValue, FADE_TIME);
	}

	public void AnimateItem(float delay)
	{
		scaleTween?.Kill();
		// Starting from zero scale makes the tile pop in; any pending scale tween is killed first
		// so a repeat call restarts cleanly.
		rectTransform.localScale = Vector3.zero;
		scaleTween = rectTransform.DOScale(Vector3.one, FADE_TIME).SetDelay(delay);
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

	[HideInInspector]
	public UIGarageScrollItem.CanvasGroupAlphaState currentStuffState;

	private UIGarageScrollItem.CanvasGroupAlphaState previousStuffState;

	private float alphaValue;

	private const float FADED_ALPHA = 0.5f;

	private const float FADE_TIME = 0.2f;

	private Tweener fadeTween;

	private Tweener scaleTween;

	public enum CanvasGroupAlphaState
	{
		none,
		disabled,
		enabled
	}
}
