/*
 * Drives the menu top bar: a left button whose icon is settings, home or back, a screen title, a
 * currency counter, a distance label, and progress and store groups whose visibility is animated
 * through UITopbarSequences. Screens call ConfigureTopBar. It flips the cycle between 0 and 1,
 * writes the new title and left icon into the slot not currently on show, then asks the sequences
 * object to switch to that slot. Player data events and language changes are subscribed in
 * ConfigurePreShow and dropped in ConfigurePreHide, and button listeners follow the same pairing.
 * Setting ShowProgressBar or ShowStoreBar replays the current state with no transition.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Audio;

/// <summary>
/// Its responsibility is to manage the top bar's UI instructions.
/// </summary>
public class UITopbar : NavTopBar
{
	public enum TopLeftButtonState
	{
		SETTINGS,
		HOME,
		BACK,
	}
	public TopLeftButtonState TopLeftButtonSprite
	{
		get
		{
			return this._TopLeftButtonSprite;
		}
		set
		{
			this._TopLeftButtonSprite = value;
			// The back-button graphic changes for the current cycle slot, so ConfigureTopBar
			// toggles the cycle before it sets this.
			this.backSwap.ChangeBackButtonSprite(this.cycle, value);
		}
	}
	public bool ShowProgressBar
	{
		get
		{
			return this._ShowProgressBar;
		}
		set
		{
			this._ShowProgressBar = value;
			// Re-animates the whole bar with sequence None; the store bar setter does the same
			// with identical arguments.
			this.UpdateVisibleProgressBar();
		}
	}
	public bool ShowStoreBar
	{
		get
		{
			return this._ShowStoreBar;
		}
		set
		{
			this._ShowStoreBar = value;
			this.UpdateVisibleStoreBar();
		}
	}
	public override void ConfigurePreShow()
	{
		base.ConfigurePreShow();
		// Removing before adding keeps the handler from being registered twice when the bar is
		// shown again without being hidden in between; removing a delegate that is absent leaves
		// the list unchanged. Hiding drops the distance and language handlers too, so they come
		// back here.
		this.playerPersistentData.TotalCurrencyChanged -= this.OnCurrencyUpdated;
		this.playerPersistentData.TotalCurrencyChanged += this.OnCurrencyUpdated;
		this.playerPersistentData.TotalDistanceChanged -= this.OnDistanceUpdated;
		this.playerPersistentData.TotalDistanceChanged += this.OnDistanceUpdated;
		LocalizationManager.OnLocalized -= this.OnLocalized;
		LocalizationManager.OnLocalized += this.OnLocalized;
		// Pushes the current total once so the label is right before any change event fires.
		this.OnCurrencyUpdated(this.playerPersistentData.totalCurrency);
		this.TopLeftButton.onClick.AddListener(delegate()
		{
			this.TopLeftButtonAction();
		});
		// ConfigurePreHide removes every listener on these buttons, so shows and hides must
		// alternate to keep one listener per button.
		this.StoreButton.onClick.AddListener(new UnityAction(this.GoToStore));
		this.btBack.onClick.AddListener(new UnityAction(this.GoToSettings));
		this.OnLocalized();
	}
	public override void ConfigurePreHide()
	{
		this.playerPersistentData.TotalDistanceChanged -= this.OnDistanceUpdated;
		this.playerPersistentData.TotalCurrencyChanged -= this.OnCurrencyUpdated;
		LocalizationManager.OnLocalized -= this.OnLocalized;
		this.TopLeftButton.onClick.RemoveAllListeners();
		this.StoreButton.onClick.RemoveAllListeners();
		this.btBack.onClick.RemoveAllListeners();
	}
	public void GoToStore()
	{
		this._GoToStore();
	}
	public void _GoToStore()
	{
		UINavigationManager.Instance.GetScreen<UIStore>().SetPlacement(this.storePlacement);
		UINavigationManager.Instance.ShowScreen<UIStore>();
	}
	private void FireEnterShopFromPauseMetric()
	{
		string injectedUniqueEventId = "1.1.5";
		if ((int)this.storePlacement == 2)
		{
			injectedUniqueEventId = "1.1.11";
		}
		else if ((int)this.storePlacement == 0)
		{
			injectedUniqueEventId = "1.1.8";
		}
		else if ((int)this.storePlacement == 3)
		{
			injectedUniqueEventId = "1.1.15";
		}
		ManagerAnalytics.Instance.FireOpenStore(this.storePlacement);
	}
	public void GoToCheats()
	{
		UINavigationManager.Instance.ShowScreen<UICheats>();
	}
	public void OnDistanceUpdated(float distance)
	{
		// The builder is cleared and refilled rather than replaced; the cast truncates, so 123.9
		// meters shows as 123.
		this.strDistance.Remove(0, this.strDistance.Length);
		this.strDistance.Append((int)distance);
		this.distanceLabel.text = this.strDistance.ToString();
	}
	public void OnCurrencyUpdated(int quantity)
	{
		this.currencyLabel.text = quantity.ToString();
	}
	public void UpdateTitleName(string localizationStringID)
	{
		// Written again for the same key too: the slot of the new cycle may still hold an older
		// title, and a language change rewrites it.
		this.lastKeyToLocalize = localizationStringID;
		this.ScreenTitle.ChangeTitle(this.cycle, LocalizationManager.GetTranslation(localizationStringID));
		// The progress bar is shown only for these six title keys; any other key hides it.
		bool showProgressBar = localizationStringID == "LOC_MENU_START_GAME_TITLE" || localizationStringID == "LOC_MENU_MY_TRACKS_SAVE_TITLE" || localizationStringID == "LOC_MENU_MY_TRACKS_LOAD_TITLE" || localizationStringID == "LOC_MENU_LEVEL_SELECTION_TITLE" || localizationStringID == "LOC_MENU_DIFFICULTIES_TITLE" || localizationStringID == "LOC_MENU_PLAYER_SKINS";
		this.ShowProgressBar = showProgressBar;
	}
	public void ShowProgressPopUp()
	{
		this.PopUpGroup.SetActive(true);
	}
	public void TopLeftButtonAction()
	{
		// SETTINGS and HOME both lead to the settings screen; BACK returns to the previous screen,
		// or opens the store when there is none.
		if (this.TopLeftButtonSprite == TopLeftButtonState.SETTINGS || this.TopLeftButtonSprite == TopLeftButtonState.HOME)
		{
			Navigation.Instance.ConfigureAndNavigateTo(ScreenID.Settings);
			return;
		}
		if (this.TopLeftButtonSprite == TopLeftButtonState.BACK)
		{
			if (UINavigationManager.Instance.GetPreviousScreen() != null)
				UINavigationManager.Instance.Back();
			else
				UINavigationManager.Instance.ShowScreen<UIStore>();
		}
	}
	public void ConfigureTopBar(UIStore.Placement placement, TopLeftButtonState topLeftButtonIcon, bool showProgressBar, bool showStoreBar, string localizedTitleID, TopbarSequenceType sequenceType = TopbarSequenceType.None)
	{
		// Without a sequences object the whole call is ignored, so cycle, icon, placement and
		// title all stay unchanged.
		if (!this.topbarSequences)
		{
			return;
		}
		// Toggles between the two slots: 0 becomes |0 - 1| = 1 and 1 becomes |1 - 1| = 0. It runs
		// first so the sprite swap and the title below write into the incoming slot.
		this.cycle = Mathf.Abs(this.cycle - 1);
		this.TopLeftButtonSprite = topLeftButtonIcon;
		this.storePlacement = placement;
		// This also sets ShowProgressBar from the title key, which replays the bar with no
		// transition; the AnimateTopbar call below kills that and plays the requested sequence
		// using the showProgressBar argument instead.
		this.UpdateTitleName(localizedTitleID);
		this.topbarSequences.AnimateTopbar(sequenceType, this.cycle, showProgressBar, showStoreBar, topLeftButtonIcon == TopLeftButtonState.SETTINGS || topLeftButtonIcon == TopLeftButtonState.HOME);
	}
	private void OnLocalized()
	{
		// Builds the label as the translated prefix, a space and the meters still needed, e.g.
		// 1800, then rewrites the title in the new language.
		string text = string.Concat(new object[]
		{
			LocalizationManager.GetTranslation("LOC_GENERAL_DISTANCE_LEFT"),
			" ",
			this.DistanceOver
		});
		this.strDistance.Remove(0, this.strDistance.Length);
		this.strDistance.Append(text);
		this.distanceLabel.text = this.strDistance.ToString();
		this.UpdateTitleName(this.lastKeyToLocalize);
	}
	/// <summary>
	/// Meters left to the closest car that distance unlocks; none once every such car is owned.
	/// </summary>
	private int DistanceOver
	{
		get
		{
			CarInfo next = ManagerCarInfo.Instance.GetNextCarToUnlockByDistance();
			// Example: next car at 5000 meters with 3200.7 driven gives 5000 - 3200 = 1800, since
			// the driven total is truncated first.
			return next != null ? next.meters - (int)this.playerPersistentData.totalMetersDriven : 0;
		}
	}
	protected override void Awake()
	{
		// The player data is fetched first because the OnLocalized handler subscribed below reads
		// it.
		this.playerPersistentData = ManagerDAO.Instance.PlayerInfo;
		base.Awake();
		this.strDistance = new StringBuilder(10);
		LocalizationManager.OnLocalized += this.OnLocalized;
	}
	private void OnEnable()
	{
		// Each enable starts from slot 0, the slot the fallback title below is written to.
		this.cycle = 0;
		this.playerPersistentData.TotalDistanceChanged += this.OnDistanceUpdated;
		// Falls back to the start-game title only when no title text is set yet.
		if (this.ScreenTitle.Text == null || this.ScreenTitle.Text == "")
		{
			this.UpdateTitleName("LOC_MENU_START_GAME_TITLE");
		}
		this.ShowProgressBar = true;
		this.ShowStoreBar = true;
	}
	private void OnDisable()
	{
		this.ShowProgressBar = true;
		this.ShowStoreBar = true;
		this.playerPersistentData.TotalDistanceChanged -= this.OnDistanceUpdated;
	}
	private void GoToSettings()
	{
		Navigation.Instance.ConfigureAndNavigateTo(ScreenID.Settings);
	}
	private void UpdateVisibleProgressBar()
	{
		if (this.topbarSequences)
		{
			this.topbarSequences.AnimateTopbar(TopbarSequenceType.None, this.cycle, this._ShowProgressBar, this._ShowStoreBar, this.TopLeftButtonSprite == TopLeftButtonState.SETTINGS || this.TopLeftButtonSprite == TopLeftButtonState.HOME);
		}
	}
	private void UpdateVisibleStoreBar()
	{
		if (this.topbarSequences)
		{
			this.topbarSequences.AnimateTopbar(TopbarSequenceType.None, this.cycle, this._ShowProgressBar, this._ShowStoreBar, this.TopLeftButtonSprite == TopLeftButtonState.SETTINGS || this.TopLeftButtonSprite == TopLeftButtonState.HOME);
		}
	}
	public AspectRatioFitter aspectRatioFitter;
	public Button btBack;
	public Button TopLeftButton;
	public Button StoreButton;
	public Audio.ManagerAudio.UI_AudioEvent_Panel backAudioEvent;
	public Audio.ManagerAudio.UI_AudioEvent_Panel settingsAudioEvent;
	[Header("Title")]
	public TopBarTitleSwap ScreenTitle;
	[Header("Store")]
	public GameObject StoreBarGroup;
	public TextMeshProUGUI currencyLabel;
	[Header("Progress")]
	public GameObject PopUpGroup;
	public GameObject ProgressGroup;
	public TextMeshProUGUI distanceLabel;
	[Header("Back")]
	public TopbarBackSwap backSwap;
	public UITopbarSequences topbarSequences;
	private StringBuilder strDistance;
	private PlayerInfo_DAO playerPersistentData;
	private bool _ShowProgressBar;
	private bool _ShowProgressPopUp;
	private bool _ShowStoreBar;
	private UITopbar.TopLeftButtonState _TopLeftButtonSprite;
	/// <summary>
	/// Key of the last title written, which OnLocalized translates again.
	/// </summary>
	private string lastKeyToLocalize;
	private UIStore.Placement storePlacement;
	/// <summary>
	/// Current slot, 0 or 1, selecting the A or B title and back graphics.
	/// </summary>
	private int cycle;
}
