using System.Collections;
using System.Collections.Generic;
using Customization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the item row under the workshop tabs: one focused tab at a time, icons pulled from a
/// shared pool, and the chosen item kept ticked and scrolled near the centre.
/// </summary>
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
	/// Keyed by module through a custom comparer, so lookups follow that comparer's idea of
	/// equality, not the default one.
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
	
	/// <summary>
	/// Index into currentItems and into the children of the scroll content, so both must list icons
	/// in the same order.
	/// </summary>
	private int selectedItemIndex;
	
	private float animationStepDelay = 0.1f;
	private float firstTimeDelay     = 0.5f;
	/// <summary>
	/// Half-width, in content-local units, of the band around the centre where a selected item is
	/// left in place.
	/// </summary>
	private float threshold = 100f;
	private RectTransform view;
	private RectTransform content;

	
	public CustomizationModule activeTab { get; private set; }
	/// <summary>
	/// The right gradient starts on when the row is not already scrolled to its right end; the left
	/// one waits for the first scroll event.
	/// </summary>
	private void Awake()
	{
		view = (RectTransform)scrollRect.transform;
		content = scrollLayout.GetComponent<RectTransform>();
		if (scrollRect.horizontalNormalizedPosition < 1f)
			gradientRight.SetActive(true);
		scrollRect.onValueChanged.AddListener(OnScrollChanged);
	}

	/// <summary>
	/// Safe to call repeatedly; only the first call builds the tab map and hooks up clicks.
	/// </summary>
	public void Init()
	{
		if (initialized)
			return;

		presetDatabase = Storages.Instance.presetDatabase;
		carInventory = Storages.Instance.GetStorage<CarInventory>(Storages.UnlockedCars);
		_tabs = new Dictionary<CustomizationModule, UITabButton>(new CustomizationModuleEqualityComparer());
		foreach (UITabButton tabButton in moduleButtons)
		{
			UITabButton existingButton;
			// A second button for the same module is logged and gets no click listener, so only
			// the first one ever switches tabs.
			if (_tabs.TryGetValue(tabButton.module, out existingButton))
				Debug.LogError(tabButton.name + " has the same module as " + existingButton.name + " !");
			else
			{
				_tabs.Add(tabButton.module, tabButton);
				// Copied to a local so each delegate keeps its own button's module.
				CustomizationModule module = tabButton.module;
				tabButton.button.onClick.AddListener(delegate () { OnTabClicked(module);});
			}
		}

		initialized = true;
	}

	
	/// <summary>
	/// Relies on Init having run; before that _tabs is null and this loop throws.
	/// </summary>
	private void OnDisable()
	{
		foreach (KeyValuePair<CustomizationModule, UITabButton> kvp in _tabs)
		{
			kvp.Value.Unfocus();
		}
	}

	public void SetCurrentCarID(CarID carID)
	{
		currentCarSheet = carInventory.GetItem((int) carID);
	}


	/// <summary>
	/// firstTime forces a re-render of the current tab and delays the separator by firstTimeDelay
	/// (0.5 s) so it can follow an opening animation.
	/// </summary>
	public void SetActiveTab(CustomizationModule newTab, bool firstTime = false)
	{
		var legacyTab = Customization.CustomizationModuleHelper.ConvertToLegacyTab(newTab);

		// None changes nothing: no camera move, no focus change.
		if (newTab == CustomizationModule.None)
		{
			return;
		}

		// don't re-render the same tab if it's not the first time
		if (activeTab == newTab && !firstTime)
		{
			return;
		}

		// The camera angle is set before the tab lookup, so an unknown module still moves the
		// camera and becomes activeTab.
		if (newTab == CustomizationModule.Car)
		{
			customizationCameraController.SetViewAngle(CustomizationViewAngle.Side);
		} else {
			customizationCameraController.SetViewAngle(CustomizationViewAngle.Front);
		}

		activeTab = newTab;

		// A module without a button stays active but renders no items.
		if (_tabs.TryGetValue(activeTab, out var activeTabButton) == false)
		{
			return;
		}

		activeTabButton.Focus();

		switch (legacyTab)
		{
			case TabType.Color:
				RenderBodyColorTab(firstTime ? firstTimeDelay : 0f);
				break;

			case TabType.Wheel:
				RenderWheelTab(firstTime ? firstTimeDelay : 0f);
				break;

			case TabType.WheelColor:
				RenderWheelColorTab(firstTime ? firstTimeDelay : 0f);
				break;

			case TabType.Skin:
				RenderSkinTab(firstTime ? firstTimeDelay : 0f);
				break;
		}

		// The layout is rebuilt before selection so the child positions read by the centring step
		// are current.
		scrollSizeFitter.ForceRebuildLayoutImmediate();
		CheckSelectedAndOwned();
	}

	public void OnTabClicked(CustomizationModule module)
	{
		SetActiveTab(module);
	}

	/// <summary>
	/// index counts across all finish groups in render order: Solid, then Metallic, then Matte.
	/// </summary>
	public void OnItemClicked(int index)
	{
		// Passing false does nothing in ToggleLayouts, so clicking an item does not recentre the
		// row.
		ToggleLayouts(false);
		// Equip the car part to the appropriate preview car
		var legacyTab = Customization.CustomizationModuleHelper.ConvertToLegacyTab(activeTab);
		
		if (legacyTab == TabType.Color)
		{
			AudioManager.PlayOneShot("Customize/customize_tab_select_skinsandbody");
			workshop.SetColor(currentItems[index].presetData as CarMaterialPreset);
		}
		else if (legacyTab == TabType.Wheel)
		{
			AudioManager.PlayOneShot("Customize/customize_tab_select_perfomace");
			workshop.SetWheels(currentItems[index].presetData as WheelMaterialPreset);
		}
		else if (legacyTab == TabType.WheelColor)
		{
			AudioManager.PlayOneShot("Customize/customize_tab_select_skinsandbody");
			workshop.SetWheels(currentItems[index].presetData as WheelMaterialPreset);
		}
		else if (legacyTab == TabType.Skin)
		{
			AudioManager.PlayOneShot("Customize/customize_tab_select_skinsandbody");
			workshop.SetSkin(currentItems[index].presetData as SkinPreset);
		}


        // Tick the new part item and untick the last
		currentItems[selectedItemIndex].SetSelected(false);
		selectedItemIndex = index;
		currentItems[selectedItemIndex].SetSelected(true);
	}

	/// <summary>
	/// Ticks the item that matches the workshop's current preset, or, when none is set, the one
	/// saved for this car.
	/// </summary>
	public void CheckSelectedAndOwned(bool anim = false)
	{
		var carStorage = Storages.Instance.GetStorage<CarStorage>(Storages.Cars);

		int carID = (int) workshop.currentCarID;
		var legacyTab = Customization.CustomizationModuleHelper.ConvertToLegacyTab(activeTab);

		if (legacyTab == TabType.Color)
		{
			// Each finish group is searched on its own and each match calls OnItemClicked, so a
			// preset id present in more than one group is selected more than once and the last
			// match wins.
			for (int i = 0; i < bodyPresets[PaintFinish.Solid].Count; i++)
			{
				CarMaterialPreset itemPreset = bodyPresets[PaintFinish.Solid][i] as CarMaterialPreset;

				if (((bool) workshop.currentBodyPreset
					&& (workshop.currentBodyPreset as CarMaterialPreset).id == itemPreset.id)
					|| (!workshop.currentBodyPreset
						&& itemPreset.id == carStorage.GetItem(carID).currentBodyPreset))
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
						&& itemPreset.id == carStorage.GetItem(carID).currentBodyPreset))
				{
					// Offsets follow render order: with 8 Solid presets, Metallic item 2 is row
					// index 10.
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
						&& itemPreset.id == carStorage.GetItem(carID).currentBodyPreset))
				{
					OnItemClicked(bodyPresets[PaintFinish.Solid].Count + bodyPresets[PaintFinish.Metallic].Count + i);
					break;
				}
			}
		}
		else if (legacyTab == TabType.Wheel)
		{
			for (int i = 0; i < wheelPresets.Count; i++)
			{
				if (((bool) workshop.currentWheelPreset
					 && workshop.currentWheelPreset.id == wheelPresets[i].id)
					|| (!workshop.currentWheelPreset
						&& wheelPresets[i].id == carStorage.GetItem(carID).currentWheelPreset))
				{
					OnItemClicked(i);
					break;
				}
			}
		}
		else if (legacyTab == TabType.WheelColor)
		{
			for (int i = 0; i < bodyPresets[PaintFinish.Solid].Count; i++)
			{
				CarMaterialPreset itemPreset = bodyPresets[PaintFinish.Solid][i] as CarMaterialPreset;
				// Compares wheel preset ids against body paint presets, matching what
				// RenderWheelColorTab lays out.
				if ((workshop.currentWheelPreset != null && workshop.currentWheelPreset.id == itemPreset.id)
					|| (workshop.currentWheelPreset == null && itemPreset.id == carStorage.GetItem(carID).currentWheelPreset))
				{
					OnItemClicked(i);
					break;
				}
			}
			for (int i = 0; i < bodyPresets[PaintFinish.Metallic].Count; i++)
			{
				CarMaterialPreset itemPreset = bodyPresets[PaintFinish.Metallic][i] as CarMaterialPreset;
				if ((workshop.currentWheelPreset != null && workshop.currentWheelPreset.id == itemPreset.id)
					|| (workshop.currentWheelPreset == null && itemPreset.id == carStorage.GetItem(carID).currentWheelPreset))
				{
					OnItemClicked(bodyPresets[PaintFinish.Solid].Count + i);
					break;
				}
			}
			for (int i = 0; i < bodyPresets[PaintFinish.Matte].Count; i++)
			{
				CarMaterialPreset itemPreset = bodyPresets[PaintFinish.Matte][i] as CarMaterialPreset;
				if ((workshop.currentWheelPreset != null && workshop.currentWheelPreset.id == itemPreset.id)
					|| (workshop.currentWheelPreset == null && itemPreset.id == carStorage.GetItem(carID).currentWheelPreset))
				{
					OnItemClicked(bodyPresets[PaintFinish.Solid].Count + bodyPresets[PaintFinish.Metallic].Count + i);
					break;
				}
			}
		}
		else if (legacyTab == TabType.Skin)
		{
			// Assumes currentSkinPreset is set; an unknown skin id gives -1 and leaves the
			// selection unchanged.
			int skinIndex = skinPresets.FindIndex(preset => preset.skinID == workshop.currentSkinPreset.skinID);
			if (skinIndex != -1)
			{
				OnItemClicked(skinIndex);
			}
		}
	}

	/// <summary>
	/// Icon delays run 0, 0.1, 0.2… across all groups, while the separator waits the initial delay
	/// plus 0.1 s per icon: with 5 icons and firstTime, 0.5 + 0.5 = 1.0 s.
	/// </summary>
	private void RenderBodyColorTab(float initialAnimDelay)
	{
		float animDelay      = 0f;
		float seperatorDelay = initialAnimDelay;
		for (int i = 0; i < bodyPresets[PaintFinish.Solid].Count; i++)
		{
			AddColorIcon(bodyPresets[PaintFinish.Solid][i] as CarMaterialPreset, PaintFinish.Solid, i,
				currentCarSheet.Body.Body_Colour_Solid_On + "_" + i, animDelay);
			animDelay += animationStepDelay;
		}

		seperatorDelay += bodyPresets[PaintFinish.Solid].Count * animationStepDelay;

		for (int i = 0; i < bodyPresets[PaintFinish.Metallic].Count; i++)
		{
			AddColorIcon(bodyPresets[PaintFinish.Metallic][i] as CarMaterialPreset, PaintFinish.Metallic, i,
				currentCarSheet.Body.Body_Colour_Metallic_On + "_" + i, animDelay);
			animDelay += animationStepDelay;
		}

		seperatorDelay += bodyPresets[PaintFinish.Metallic].Count * animationStepDelay;

		for (int i = 0; i < bodyPresets[PaintFinish.Matte].Count; i++)
		{
			AddColorIcon(bodyPresets[PaintFinish.Matte][i] as CarMaterialPreset, PaintFinish.Matte, i,
				currentCarSheet.Body.Body_Colour_Matte_On + "_" + i, animDelay);
			animDelay += animationStepDelay;
		}

		seperatorDelay += bodyPresets[PaintFinish.Matte].Count * animationStepDelay;

		// Moved to the end so the separator follows the newly added icons in the row.
		separator_Default.gameObject.SetActive(true);
		separator_Default.transform.SetAsLastSibling();
		separator_Default.OnShow(seperatorDelay);
	}

	private void RenderWheelTab(float initialAnimDelay)
	{
		float animDelay      = 0f;
		float seperatorDelay = initialAnimDelay;
		for (int i = 0; i < wheelPresets.Count; i++)
		{
			// wheelName must parse as a WheelID, and that id must exist in the workshop's icon
			// position and scale tables.
			AddWheelIcon((WheelID) EnumUtil.Parse(typeof(WheelID), wheelPresets[i].wheelName), i, animDelay);
			animDelay += animationStepDelay;
		}

		seperatorDelay += wheelPresets.Count * animationStepDelay;

		separator_Default.gameObject.SetActive(true);
		separator_Default.transform.SetAsLastSibling();
		separator_Default.OnShow(seperatorDelay);
	}

	private void RenderWheelColorTab(float initialAnimDelay)
	{
		float animDelay      = 0f;
		float seperatorDelay = initialAnimDelay;


		for (int i = 0; i < bodyPresets[PaintFinish.Solid].Count; i++)
		{
			AddColorIcon(bodyPresets[PaintFinish.Solid][i] as CarMaterialPreset, PaintFinish.Solid, i,
				currentCarSheet.Body.Body_Colour_Solid_On + "_" + i, animDelay);
			animDelay += animationStepDelay;
		}

		seperatorDelay += bodyPresets[PaintFinish.Solid].Count * animationStepDelay;

		for (int i = 0; i < bodyPresets[PaintFinish.Metallic].Count; i++)
		{
			AddColorIcon(bodyPresets[PaintFinish.Metallic][i] as CarMaterialPreset, PaintFinish.Metallic, i,
				currentCarSheet.Body.Body_Colour_Metallic_On + "_" + i, animDelay);
			animDelay += animationStepDelay;
		}

		seperatorDelay += bodyPresets[PaintFinish.Metallic].Count * animationStepDelay;

		for (int i = 0; i < bodyPresets[PaintFinish.Matte].Count; i++)
		{
			AddColorIcon(bodyPresets[PaintFinish.Matte][i] as CarMaterialPreset, PaintFinish.Matte, i,
				currentCarSheet.Body.Body_Colour_Matte_On + "_" + i, animDelay);
			animDelay += animationStepDelay;
		}

		seperatorDelay += bodyPresets[PaintFinish.Matte].Count * animationStepDelay;

		separator_Default.gameObject.SetActive(true);
		separator_Default.transform.SetAsLastSibling();
		separator_Default.OnShow(seperatorDelay);
	}
	
	private void RenderSkinTab(float initialAnimDelay)
	{
		float animDelay      = 0f;
		float seperatorDelay = initialAnimDelay;
		for (int i = 0; i < skinPresets.Count; i++)
		{
			AddSkinIcon(skinPresets[i].skinID, i, animDelay);
			animDelay += animationStepDelay;
		}

		seperatorDelay += skinPresets.Count * animationStepDelay;

		separator_Default.gameObject.SetActive(true);
		separator_Default.transform.SetAsLastSibling();
		separator_Default.OnShow(seperatorDelay);
	}

	private UIItemIcon AddColorIcon(ThumbnailPreset preset, PaintFinish paintFinish, int i, string itemID, float animDelay)
	{
		UIItemIcon iconTemp = pool.Grab(preset).GetComponent<UIItemIcon>();
		iconTemp.transform.SetParent(itemLayout);
		iconTemp.transform.localScale = new Vector3(1f, 1f, 1f);
		iconTemp.transform.SetAsLastSibling();
		iconTemp.transform.rotation = Quaternion.identity;

		// A missing preset gets a fresh UIColorButton; otherwise the pooled icon is expected to
		// already carry one.
		UIColorButton colorButton = !preset
			? iconTemp.gameObject.AddComponent<UIColorButton>()
			: iconTemp.gameObject.GetComponent<UIColorButton>();
		colorButton.Init(paintFinish, preset as CarMaterialPreset);

		// Pooled icons keep old listeners, so they are cleared before binding this index.
		iconTemp.button.onClick.RemoveAllListeners();
		iconTemp.button.onClick.AddListener(delegate() { OnItemClicked(i); });

		iconTemp.gameObject.SetActive(true);
		iconTemp.OnShow(animDelay);
		return iconTemp;
	}

	private UIItemIcon AddWheelIcon(WheelID wheelID, int i, float animDelay)
	{
		UIItemIcon iconTemp =  pool.Grab(PaintFinish.Wheel).GetComponent<UIItemIcon>();
		iconTemp.transform.SetParent(itemLayout);
		iconTemp.transform.SetAsLastSibling();
		iconTemp.transform.localRotation = Quaternion.identity;

		PaintFinish paintFinish = PaintFinish.Wheel;
		// Wheel icons take their placement from per-wheel anchors instead of the layout defaults
		// used by other icon types.
		iconTemp.transform.position     = workshop.wheelIconPositions[wheelID].position;
		iconTemp.transform.rotation     = workshop.wheelIconPositions[wheelID].rotation;
		iconTemp.transform.localScale   = Customization.TransformUtilities.Scale(Vector3.one, workshop.wheelIconScales[wheelID]);
		iconTemp.highlight.transform.up = workshop.wheelIconScales[wheelID].up;

		UIColorButton colorButton = !wheelPresets[i]
			? iconTemp.gameObject.AddComponent<UIColorButton>()
			: iconTemp.gameObject.GetComponent<UIColorButton>();
		colorButton.Init(paintFinish, wheelPresets[i]);

		iconTemp.button.onClick.RemoveAllListeners();
		iconTemp.button.onClick.AddListener(delegate() { OnItemClicked(i); });

		iconTemp.gameObject.SetActive(true);
		iconTemp.OnShow(animDelay);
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

		// Only one thumbnail source is asked; the first controller instance found takes priority.
		if ((bool) SkinthumbnailController.Instance)
			SkinthumbnailController.Instance.RequestMannequinSkinThumbnail(SkinthumbnailController.Instance.carID,
				skinID, OnSkinThumbnailReady);
		else if ((bool) MannequinSkinThumbnailController.Instance)
			MannequinSkinThumbnailController.Instance.RequestMannequinSkinThumbnail(MannequinSkinThumbnailController.Instance.carID,
				skinID, OnSkinThumbnailReady);

		iconTemp.gameObject.SetActive(true);
		iconTemp.OnShow(animDelay);
		
		return iconTemp;
	}

	/// <summary>
	/// Fills only the first active icon whose skin id matches; a result arriving after the tab
	/// changed finds no match and is dropped.
	/// </summary>
	private void OnSkinThumbnailReady(CarID carID, string itemID, RenderTexture tex)
	{
		for (int i = 0; i < pool.instances.Count; i++)
		{
			UIItemIcon item = pool.instances[i].GetComponent<UIItemIcon>();
			if ((bool) item && item.gameObject.activeInHierarchy &&
			    item.GetComponent<UIColorButton>().skinPreset != null &&
			    item.GetComponent<UIColorButton>().skinPreset.skinID == itemID)
			{
				item.thumbnail.mainTexture = tex;
				break;
			}
		}
	}

	private void OnCustomSkinThumbnailReady(RenderTexture tex)
	{
		// A custom skin thumbnail is shown only once that car's skin item is purchased.
		if ((carInventory.GetItem((int) workshop.currentCarID).Skin as CustomizationInventoryItem).Purchased)
		{
			for (int i = 0; i < pool.instances.Count; i++)
			{
				UIItemIcon item = pool.instances[i].GetComponent<UIItemIcon>();
				if ((bool) item && item.gameObject.activeInHierarchy &&
				    item.GetComponent<UIColorButton>().skinPreset != null &&
				    item.GetComponent<UIColorButton>().skinPreset.skinID == CustomizationConstants.CUSTOM_SKIN_ID)
				{
					item.thumbnail.mainTexture = tex;
					break;
				}
			}
		}
	}

	private void HideSeparators()
	{
		separator_Default.OnHide(0f);
	}

	void OnScrollChanged(Vector2 pos)
	{
		// The small margin keeps the left gradient off at the leftmost position despite float
		// rounding.
		gradientLeft.SetActive(scrollRect.horizontalNormalizedPosition > 0.001f);
		gradientRight.SetActive(scrollRect.horizontalNormalizedPosition < 1f);
	}

	public void ToggleLayouts(bool toggle)
	{
		if (toggle)
		{
			WorkshopCanvasController.instance.Remove(WorkshopCanvasController.instance.layoutChanged);
			// Any previous centring coroutine registered with the canvas controller is removed
			// before the new one is added.
			WorkshopCanvasController.instance.layoutChanged =  StartCoroutine(CenterScrollPosition());
			WorkshopCanvasController.instance.Add(WorkshopCanvasController.instance.layoutChanged);

		}

	}
	
	IEnumerator CenterScrollPosition()
	{
		Vector2 contentPosLocal = scrollLayout.transform.localPosition;

		Vector3 itemPos = content.anchoredPosition;
		itemPos.x += contentPosLocal.x;

		// The child's x is scaled by its own and its parent's scale so it is in the same units as
		// the threshold.
		itemPos.x += content.GetChild(selectedItemIndex).localPosition.x
		             * content.GetChild(selectedItemIndex).localScale.x * content.GetChild(selectedItemIndex).parent.localScale.x;


		if (itemPos.x > -threshold && itemPos.x < threshold)
		{
			yield break;
		}

		// Pulls the item only back to the band edge: at x = 250 with threshold 100 the content
		// moves by -150.
		float movement = Mathf.Clamp(itemPos.x, -threshold, threshold) - itemPos.x;

		scrollLayout.transform.DOLocalMove(contentPosLocal + new Vector2(movement, 0f), 0.1f);
	}
}
