/*
 * Fills a horizontally scrolling strip with the current car's items for one workshop tab at a
 * time: body paints, wheels, wheel paints or skins. Init maps each module button to its tab,
 * SetCurrentCarID loads the car's item lists from the inventory and preset database, and
 * SetActiveTab returns the pooled icons, renders the chosen list and reselects the item the car
 * currently shows. Init and SetCurrentCarID must run before the first SetActiveTab, because
 * rendering reads the dictionaries and lists they fill. Clicking an icon applies it through the
 * workshop and moves the tick, while scrolling toggles the edge gradients and a coroutine can
 * slide the selected icon back into view.
 */
using System.Collections;
using System.Collections.Generic;
using Audio.ManagerAudio;
using Customization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIWorkshopTabs : MonoBehaviour
{
	public UIWorkshopNew workshop;
	public CustomizationCameraController customizationCameraController;
	[Header("Module Buttons")]
	public UITabButton[] moduleButtons;
	[Header("Item icon prefabs")]
	public GameObject colorIconPrefab;
	public GameObject imageIconPrefab;
	public GameObject skinIconPrefab;
	[Header("Item Layout")]
	public Transform itemLayout;
	public Transform hiddenLayout;
	public UIPool pool;
	public HorizontalLayoutGroup scrollLayout;
	public ContentSizeFitter scrollSizeFitter;
	[Header("Separators")]
	public UIGenericItem separator_Default;
	public UIGenericItem separator_Solid;
	public UIGenericItem separator_Metallic;
	public UIGenericItem separator_Matte;
	public UIGenericItem separator_Thin;
	[Header("Scrolling")]
	public ScrollRect scrollRect;
	public GameObject gradientLeft;
	public GameObject gradientRight;
	/// <summary>
	/// One button per module.
	/// </summary>
	private Dictionary<CustomizationModule, UITabButton> _tabs;

	PresetDatabase presetDatabase;
	CarInventory carInventory;
	CarInventoryItem currentCarSheet;
	List<UIItemIcon> currentItems;
	Dictionary<PaintFinish, List<CarMaterialPreset>> bodyPresets;
	List<WheelMaterialPreset> wheelPresets;
	List<string> carWheels;
	List<SkinPreset> skinPresets;
	
	private bool initialized;
	
	private int selectedItemIndex;
	
	/// <summary>
	/// Stagger between consecutive icons' show animations: the n-th icon of a list starts at n *
	/// 0.1 s.
	/// </summary>
	private float animationStepDelay = 0.1f;
	/// <summary>
	/// Extra delay given only to the separator on a tab's first render; icon delays do not include
	/// it.
	/// </summary>
	private float firstTimeDelay     = 0.5f;
	/// <summary>
	/// Half-width, in content units, of the band the selected icon may sit in without the strip
	/// being moved to centre it.
	/// </summary>
	private float threshold = 100f;
	private RectTransform view;
	private RectTransform content;
	/// <summary>
	/// Running centring coroutine, kept so that a new request can stop the previous one first.
	/// </summary>
	private Coroutine layoutChanged;

	
	public CustomizationModule activeTab { get; private set; }
	private void Awake()
	{
		view = (RectTransform)scrollRect.transform;
		content = scrollLayout.GetComponent<RectTransform>();
		// Shows the right gradient from the start when the strip does not begin scrolled to its
		// right end.
		if (scrollRect.horizontalNormalizedPosition < 1f)
			gradientRight.SetActive(true);
		scrollRect.onValueChanged.AddListener(OnScrollChanged);
	}

	public void Init()
	{
		// Repeated calls are ignored, so listeners are not added to the tab buttons twice.
		if (initialized)
			return;

		presetDatabase = PresetDatabase.presetDatabase;
		carInventory = CarInventory.carInventory;
		// Paints (wheel paints have no finish) share the colour icon.
		pool.prefabs = new Dictionary<PaintFinish, GameObject> { { PaintFinish.Solid, colorIconPrefab }, { PaintFinish.Metallic, colorIconPrefab },
			{ PaintFinish.Matte, colorIconPrefab }, { PaintFinish.none, colorIconPrefab }, { PaintFinish.Wheel, imageIconPrefab }, { PaintFinish.Skin, skinIconPrefab } };
		_tabs = new Dictionary<CustomizationModule, UITabButton>();
		foreach (UITabButton tabButton in moduleButtons)
		{
			UITabButton existingButton;
			// When two buttons share a module, the first one keeps the tab and the second is only
			// logged and gets no click listener.
			if (_tabs.TryGetValue(tabButton.module, out existingButton))
				Debug.LogError(tabButton.name + " has the same module as " + existingButton.name + " !");
			else
			{
				_tabs.Add(tabButton.module, tabButton);
				CustomizationModule module = tabButton.module;
				// Each listener captures its own button's module, so a click always opens that
				// button's tab.
				tabButton.button.onClick.AddListener(delegate () { OnTabClicked(module);});
			}
		}

		initialized = true;
	}

	
	private void OnDisable()
	{
		// Resets every tab button, so no tab shows as active while the strip is hidden.
		foreach (KeyValuePair<CustomizationModule, UITabButton> kvp in _tabs)
		{
			kvp.Value.SetTabInactive();
		}
	}

	/// <summary>
	/// The car's items: its sheet in the inventory names them, the preset database holds them.
	/// </summary>
	public void SetCurrentCarID(CarID carID)
	{
		// The lists filled here are read by every Render method and by CheckSelectedAndOwned, so a
		// new car needs this call before its tab is rendered.
		currentCarSheet = carInventory.GetInventoryItem(carID);
		bodyPresets = presetDatabase.GetPresetsByPaintFinish(currentCarSheet.bodyModule.GetItemIDs());
		carWheels = currentCarSheet.wheelModule.GetItemIDs();
		wheelPresets = presetDatabase.GetWheelColors(currentCarSheet.wheelColorModule.GetItemIDs());
		skinPresets = presetDatabase.GetSkinPresets(currentCarSheet.skinModule.GetItemIDs());
	}


	public void SetActiveTab(CustomizationModule newTab, bool firstTime = false)
	{
		// None never changes the tab or the camera.
		if (newTab == CustomizationModule.None)
		{
			return;
		}

		// don't re-render the same tab if it's not the first time
		if (activeTab == newTab && !firstTime)
		{
			return;
		}

		// The camera is framed before the tab lookup, so an unknown module still moves the
		// camera and becomes activeTab.
		customizationCameraController.OnTabChanged(newTab);

		// The tab left can be clicked again.
		if (activeTab != newTab && _tabs.TryGetValue(activeTab, out var previousTabButton))
			previousTabButton.SetTabInactive();
		activeTab = newTab;

		if (_tabs.TryGetValue(activeTab, out var activeTabButton) == false)
		{
			return;
		}

		activeTabButton.SetTabActive();

		// The last tab's icons go back to the pool.
		foreach (GameObject icon in pool.instances)
		{
			// Every pooled icon is hidden and parked under the hidden layout, so the new tab
			// starts with an empty strip and reuses these objects.
			icon.SetActive(false);
			icon.transform.SetParent(hiddenLayout);
		}
		currentItems = new List<UIItemIcon>();
		// The tick restarts at item 0; CheckSelectedAndOwned below moves it to the car's real
		// choice.
		selectedItemIndex = 0;

		// A module with no case here leaves the strip empty, though its button is still marked
		// active.
		switch (activeTab)
		{
			case CustomizationModule.BODY_COLOR:
				RenderBodyColorTab(firstTime ? firstTimeDelay : 0f);
				break;

			case CustomizationModule.WHEEL:
				RenderWheelTab(firstTime ? firstTimeDelay : 0f);
				break;

			case CustomizationModule.WHEEL_COLOR:
				RenderWheelColorTab(firstTime ? firstTimeDelay : 0f);
				break;

			case CustomizationModule.SKIN:
				RenderSkinTab(firstTime ? firstTimeDelay : 0f);
				break;
		}

		// The layout is rebuilt now so that the new icons have their final positions before the
		// selection, and any centring it starts, reads them.
		LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform) scrollSizeFitter.transform);
		// Reselecting goes through OnItemClicked, so it applies the part to the workshop again and
		// plays its sound.
		CheckSelectedAndOwned();
	}

	public void OnTabClicked(CustomizationModule module)
	{
		SetActiveTab(module);
	}

	public void OnItemClicked(int index)
	{
		// Only true starts centring, so a click leaves any centring already running untouched.
		ToggleLayouts(false);
		// Equip the car part to the appropriate preview car
		if (activeTab == CustomizationModule.BODY_COLOR)
		{
			ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Custom_Paint);
			// When the workshop refuses the item, the method returns before the tick moves, so the
			// previous item stays selected.
			if (!workshop.SetColor(currentItems[index].presetData as CarMaterialPreset)) return;
		}
		else if (activeTab == CustomizationModule.WHEEL)
		{
			ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Custom_Tire);
			if (!workshop.SetWheels((WheelID) currentItems[index].presetData)) return;
		}
		else if (activeTab == CustomizationModule.WHEEL_COLOR)
		{
			ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Custom_Paint);
			if (!workshop.SetWheels(currentItems[index].presetData as WheelMaterialPreset)) return;
		}
		else if (activeTab == CustomizationModule.SKIN)
		{
			ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Custom_Paint);
			if (!workshop.SetSkin(currentItems[index].presetData as SkinPreset)) return;
		}


        // Tick the new part item and untick the last
		currentItems[selectedItemIndex].SetSelected(false);
		selectedItemIndex = index;
		currentItems[selectedItemIndex].SetSelected(true);
	}

	public void CheckSelectedAndOwned(bool anim = false)
	{
		// The saved data for the car is the fallback whenever the workshop holds no unsaved choice
		// for the tab's part.
		var carStorage = ManagerDAO.Instance.GetCarInfo_Data(workshop.currentCarID);

		if (activeTab == CustomizationModule.BODY_COLOR)
		{
			// Icons were laid out Solid, then Metallic, then Matte, so each finish's loop adds the
			// sizes of the lists before it: with 3 Solid and 4 Metallic, Matte item 1 is icon 8.
			// Each loop breaks only itself, so a match in more than one list clicks each, the last
			// one winning.
			for (int i = 0; i < bodyPresets[PaintFinish.Solid].Count; i++)
			{
				CarMaterialPreset itemPreset = bodyPresets[PaintFinish.Solid][i] as CarMaterialPreset;

				// A body preset already chosen in the workshop wins; without one, the item
				// matching the saved full-body paint id is selected.
				if (((bool) workshop.currentBodyPreset
					&& (workshop.currentBodyPreset as CarMaterialPreset).id == itemPreset.id)
					|| (!workshop.currentBodyPreset
						&& itemPreset.id == carStorage.fullBodyPaintID))
				{
					OnItemClicked(i);
					break;
				}
			}
			for (int i = 0; i < bodyPresets[PaintFinish.Metallic].Count; i++)
			{
				CarMaterialPreset itemPreset = bodyPresets[PaintFinish.Metallic][i] as CarMaterialPreset;
				if (((bool) workshop.currentBodyPreset
					 && (workshop.currentBodyPreset as CarMaterialPreset).id == itemPreset.id)
					|| (!workshop.currentBodyPreset
						&& itemPreset.id == carStorage.fullBodyPaintID))
				{
					OnItemClicked(bodyPresets[PaintFinish.Solid].Count + i);
					break;
				}
			}
			for (int i = 0; i < bodyPresets[PaintFinish.Matte].Count; i++)
			{
				CarMaterialPreset itemPreset = bodyPresets[PaintFinish.Matte][i] as CarMaterialPreset;
				if (((bool) workshop.currentBodyPreset
					 && (workshop.currentBodyPreset as CarMaterialPreset).id == itemPreset.id)
					|| (!workshop.currentBodyPreset
						&& itemPreset.id == carStorage.fullBodyPaintID))
				{
					OnItemClicked(bodyPresets[PaintFinish.Solid].Count + bodyPresets[PaintFinish.Metallic].Count + i);
					break;
				}
			}
		}
		else if (activeTab == CustomizationModule.WHEEL)
		{
			for (int i = 0; i < carWheels.Count; i++)
			{
				// Wheels are compared by name: the workshop's current wheel, or else the saved
				// wheel id.
				if ((workshop.currentWheel != null && workshop.currentWheel == carWheels[i])
					|| (workshop.currentWheel == null && carWheels[i] == carStorage.wheelID))
				{
					OnItemClicked(i);
					break;
				}
			}
		}
		else if (activeTab == CustomizationModule.WHEEL_COLOR)
		{
			for (int i = 0; i < wheelPresets.Count; i++)
			{
				// The wheel paint picked in the workshop wins, otherwise the saved wheel paint id
				// is used.
				if ((workshop.currentWheelPreset != null && workshop.currentWheelPreset.id == wheelPresets[i].id)
					|| (workshop.currentWheelPreset == null && wheelPresets[i].id == carStorage.wheelPaintID))
				{
					OnItemClicked(i);
					break;
				}
			}
		}
		else if (activeTab == CustomizationModule.SKIN)
		{
			// The skin tried on, or else the saved one; an unknown skin id gives -1 and leaves the
			// selection unchanged.
			string skinID = workshop.currentSkinPreset ? workshop.currentSkinPreset.skinID : carStorage.skinID;
			int skinIndex = skinPresets.FindIndex(preset => preset.skinID == skinID);
			if (skinIndex != -1)
			{
				OnItemClicked(skinIndex);
			}
		}
	}

	/// <summary>
	/// Icons are appended in Solid, Metallic, Matte order, and the index given to each icon's click
	/// handler follows that order, matching the offsets used in CheckSelectedAndOwned.
	/// </summary>
	private void RenderBodyColorTab(float initialAnimDelay)
	{
		float animDelay      = 0f;
		float seperatorDelay = initialAnimDelay;
		for (int i = 0; i < bodyPresets[PaintFinish.Solid].Count; i++)
		{
			currentItems.Add(AddColorIcon(bodyPresets[PaintFinish.Solid][i] as CarMaterialPreset, PaintFinish.Solid, i,
				bodyPresets[PaintFinish.Solid][i].id, animDelay));
			animDelay += animationStepDelay;
		}

		// The separator waits for all the icons: with 3 Solid, 2 Metallic and 1 Matte on a first
		// render it starts at 0.5 + 6 * 0.1 = 1.1 s, after the last icon (0.5 s).
		seperatorDelay += bodyPresets[PaintFinish.Solid].Count * animationStepDelay;

		for (int i = 0; i < bodyPresets[PaintFinish.Metallic].Count; i++)
		{
			currentItems.Add(AddColorIcon(bodyPresets[PaintFinish.Metallic][i] as CarMaterialPreset, PaintFinish.Metallic, bodyPresets[PaintFinish.Solid].Count + i,
				bodyPresets[PaintFinish.Metallic][i].id, animDelay));
			animDelay += animationStepDelay;
		}

		seperatorDelay += bodyPresets[PaintFinish.Metallic].Count * animationStepDelay;

		for (int i = 0; i < bodyPresets[PaintFinish.Matte].Count; i++)
		{
			currentItems.Add(AddColorIcon(bodyPresets[PaintFinish.Matte][i] as CarMaterialPreset, PaintFinish.Matte,
				bodyPresets[PaintFinish.Solid].Count + bodyPresets[PaintFinish.Metallic].Count + i,
				bodyPresets[PaintFinish.Matte][i].id, animDelay));
			animDelay += animationStepDelay;
		}

		seperatorDelay += bodyPresets[PaintFinish.Matte].Count * animationStepDelay;

		// The separator is reactivated and moved behind the last icon, so it always ends the
		// strip.
		separator_Default.gameObject.SetActive(true);
		separator_Default.transform.SetAsLastSibling();
		separator_Default.Show(true, seperatorDelay);
	}

	private void RenderWheelTab(float initialAnimDelay)
	{
		float animDelay      = 0f;
		float seperatorDelay = initialAnimDelay;
		for (int i = 0; i < carWheels.Count; i++)
		{
			// The wheel name must parse as a WheelID, and that id must exist in the workshop's icon
			// position and scale tables.
			currentItems.Add(AddWheelIcon(Customizator.ConvertWheelID(carWheels[i]), i, animDelay));
			animDelay += animationStepDelay;
		}

		// Same timing as the body tab: initial delay plus one step per wheel.
		seperatorDelay += carWheels.Count * animationStepDelay;

		separator_Default.gameObject.SetActive(true);
		separator_Default.transform.SetAsLastSibling();
		separator_Default.Show(true, seperatorDelay);
	}

	private void RenderWheelColorTab(float initialAnimDelay)
	{
		float animDelay      = 0f;
		float seperatorDelay = initialAnimDelay;


		for (int i = 0; i < wheelPresets.Count; i++)
		{
			// Wheel paints have no finish, so they use PaintFinish.none, which Init maps to the
			// colour icon prefab.
			currentItems.Add(AddColorIcon(wheelPresets[i], PaintFinish.none, i, wheelPresets[i].id, animDelay));
			animDelay += animationStepDelay;
		}

		seperatorDelay += wheelPresets.Count * animationStepDelay;

		separator_Default.gameObject.SetActive(true);
		separator_Default.transform.SetAsLastSibling();
		separator_Default.Show(true, seperatorDelay);
	}
	
	private void RenderSkinTab(float initialAnimDelay)
	{
		float animDelay      = 0f;
		float seperatorDelay = initialAnimDelay;
		for (int i = 0; i < skinPresets.Count; i++)
		{
			currentItems.Add(AddSkinIcon(skinPresets[i].skinID, i, animDelay));
			animDelay += animationStepDelay;
		}

		seperatorDelay += skinPresets.Count * animationStepDelay;

		separator_Default.gameObject.SetActive(true);
		separator_Default.transform.SetAsLastSibling();
		separator_Default.Show(true, seperatorDelay);
	}

	private UIItemIcon AddColorIcon(object preset, PaintFinish paintFinish, int i, string itemID, float animDelay)
	{
		// The finish picks the prefab from the pool's map set in Init; the icon is then reset to
		// unit scale and no rotation, because the same object may have been used for another tab.
		UIItemIcon iconTemp = pool.Grab(paintFinish).GetComponent<UIItemIcon>();
		iconTemp.transform.SetParent(itemLayout);
		iconTemp.transform.localScale = new Vector3(1f, 1f, 1f);
		iconTemp.transform.SetAsLastSibling();
		iconTemp.transform.rotation = Quaternion.identity;

		UIColorButton colorButton = preset == null
			? iconTemp.gameObject.AddComponent<UIColorButton>()
			: iconTemp.gameObject.GetComponent<UIColorButton>();
		if (preset is WheelMaterialPreset wheelPreset)
			colorButton.Init(paintFinish, wheelPreset);
		else
			colorButton.Init(paintFinish, preset as CarMaterialPreset);

		// Pooled icons keep listeners from earlier tabs, so they are cleared before the handler
		// for this index is added.
		iconTemp.button.onClick.RemoveAllListeners();
		iconTemp.button.onClick.AddListener(delegate() { OnItemClicked(i); });

		iconTemp.gameObject.SetActive(true);
		iconTemp.Show(true, animDelay);
		return iconTemp;
	}

	private UIItemIcon AddWheelIcon(WheelID wheelID, int i, float animDelay)
	{
		UIItemIcon iconTemp =  pool.Grab(PaintFinish.Wheel).GetComponent<UIItemIcon>();
		iconTemp.transform.SetParent(itemLayout);
		iconTemp.transform.SetAsLastSibling();
		iconTemp.transform.localRotation = Quaternion.identity;

		PaintFinish paintFinish = PaintFinish.Wheel;
		// Wheel icons take their position and rotation from the workshop's per-wheel anchor, so
		// each wheel's picture is framed the same way every time.
		iconTemp.transform.position     = workshop.wheelIconPositions[wheelID].position;
		iconTemp.transform.rotation     = workshop.wheelIconPositions[wheelID].rotation;
		// Scaling by Vector3.one leaves the anchor's local scale unchanged, so the icon simply
		// takes that scale.
		iconTemp.transform.localScale   = Vector3.Scale(Vector3.one, workshop.wheelIconScales[wheelID].localScale);
		// The selection marker is turned to the anchor's up direction, so it stays aligned with
		// the tilted icon.
		iconTemp.selector.transform.up = workshop.wheelIconScales[wheelID].up;

		UIColorButton colorButton = iconTemp.gameObject.GetComponent<UIColorButton>();
		colorButton.Init(paintFinish, wheelID);

		iconTemp.button.onClick.RemoveAllListeners();
		iconTemp.button.onClick.AddListener(delegate() { OnItemClicked(i); });

		iconTemp.gameObject.SetActive(true);
		iconTemp.Show(true, animDelay);
		return iconTemp;
	}
	
	private UIItemIcon AddSkinIcon(string skinID, int i, float animDelay)
	{
		UIItemIcon iconTemp =  pool.Grab(PaintFinish.Skin).GetComponent<UIItemIcon>();
		iconTemp.transform.SetParent(itemLayout);
		iconTemp.transform.localScale = new Vector3(1f, 1f, 1f);
		iconTemp.transform.SetAsLastSibling();
		iconTemp.transform.rotation     = Quaternion.identity;

		UIColorButton colorButton = !skinPresets[i]
			? iconTemp.gameObject.AddComponent<UIColorButton>()
			: iconTemp.gameObject.GetComponent<UIColorButton>();
		colorButton.Init(skinPresets[i].skinID);

		iconTemp.button.onClick.RemoveAllListeners();
		iconTemp.button.onClick.AddListener(delegate() { OnItemClicked(i); });

		iconTemp.gameObject.SetActive(true);
		iconTemp.Show(true, animDelay);

		// A picture taken before comes at once; otherwise it comes when the skin's picture is taken.
		RenderTexture thumbnail = CarsThumbnailProvider.RequestThumbnail(iconTemp as UISkinIcon, skinID, ((RectTransform)iconTemp.transform).rect.size,
			tex => OnSkinThumbnailReady(workshop.currentCarID, skinID, tex));
		// A thumbnail returned at once is applied now; otherwise the callback applies it when it
		// is ready.
		if (thumbnail != null)
			OnSkinThumbnailReady(workshop.currentCarID, skinID, thumbnail);
		
		return iconTemp;
	}

	private void OnSkinThumbnailReady(CarID carID, string itemID, RenderTexture tex)
	{
		// The texture goes to the first visible pooled icon whose button holds a skin with this
		// id, so an icon already hidden by a tab change is skipped.
		for (int i = 0; i < pool.instances.Count; i++)
		{
			UIItemIcon item = pool.instances[i].GetComponent<UIItemIcon>();
			if ((bool) item && item.gameObject.activeInHierarchy &&
			    item.GetComponent<UIColorButton>().skinPreset != null &&
			    item.GetComponent<UIColorButton>().skinPreset.skinID == itemID)
			{
				item.thumbnail.texture = tex;
				break;
			}
		}
	}

	private void OnCustomSkinThumbnailReady(RenderTexture tex)
	{
		// The custom skin's thumbnail is only placed when that car has bought the custom skin.
		if (ManagerCarInfo.Instance.GetCarInfoByCarID(workshop.currentCarID).IsSkinPurchased(ManagerCustomization.CUSTOM_SKIN_ID))
		{
			for (int i = 0; i < pool.instances.Count; i++)
			{
				UIItemIcon item = pool.instances[i].GetComponent<UIItemIcon>();
				if ((bool) item && item.gameObject.activeInHierarchy &&
				    item.GetComponent<UIColorButton>().skinPreset != null &&
				    item.GetComponent<UIColorButton>().skinPreset.skinID == ManagerCustomization.CUSTOM_SKIN_ID)
				{
					item.thumbnail.texture = tex;
					break;
				}
			}
		}
	}

	private void HideSeparators()
	{
		separator_Default.Hide();
	}

	void OnScrollChanged(Vector2 pos)
	{
		// Each gradient marks content hidden on its side: the left one appears once the strip
		// leaves its start, with 0.001 of tolerance, the right one until it reaches the end.
		gradientLeft.SetActive(scrollRect.horizontalNormalizedPosition > 0.001f);
		gradientRight.SetActive(scrollRect.horizontalNormalizedPosition < 1f);
	}

	public void ToggleLayouts(bool toggle)
	{
		if (toggle)
		{
			// Any previous centring coroutine is stopped before the new one starts.
			if (layoutChanged != null)
				StopCoroutine(layoutChanged);
			// Only one centring coroutine runs at a time, so rapid clicks do not fight over the
			// strip's position.
			layoutChanged = StartCoroutine(CenterScrollPosition());

		}

	}
	
	IEnumerator CenterScrollPosition()
	{
		// The selected icon's x in view space is the content's anchored x plus the layout's local
		// x plus the icon's local x scaled by its own and its parent's x scale.
		Vector2 contentPosLocal = scrollLayout.transform.localPosition;

		Vector3 itemPos = content.anchoredPosition;
		itemPos.x += contentPosLocal.x;

		// The child index is the selected item index, so this relies on the icons being the
		// layout's first children, in item order.
		itemPos.x += content.GetChild(selectedItemIndex).localPosition.x
		             * content.GetChild(selectedItemIndex).localScale.x * content.GetChild(selectedItemIndex).parent.localScale.x;


		// An icon already within ±threshold of the centre is left where it is.
		if (itemPos.x > -threshold && itemPos.x < threshold)
		{
			yield break;
		}

		// The strip moves just far enough to bring the icon to the band's edge: an icon at x = 250
		// is clamped to 100, so the layout moves by -150.
		float movement = Mathf.Clamp(itemPos.x, -threshold, threshold) - itemPos.x;

		// The move is a 0.1 s tween of the layout's local position; the coroutine ends at once and
		// does not wait for it.
		scrollLayout.transform.DOLocalMove(contentPosLocal + new Vector2(movement, 0f), 0.1f);
	}
}
