/*
 * Runs the settings screen in the navigation flow. ConfigureScreen wires the dropdown and slider
 * handlers, fills the graphics dropdown from the performance profiles, picks which buttons to
 * show, and then calls ConfigurePreShow. ConfigurePreShow opens the game tab and fills each
 * control from the player record without firing its handlers. Later edits go back into the player
 * record through ManagerDAO: units are saved at once, while volumes are saved only in
 * ConfigurePreHide. Sign-in goes through ManagerSocial, whose authentication event refreshes the
 * account button.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UISettings : NavScreen
{
	/// <summary>
	/// Clears the veil even when the object is disabled without going through ConfigurePreHide.
	/// </summary>
	private void OnDisable()
	{
		UnlockExecution();
	}

	/// <summary>
	/// The settings bar goes back to the screen the settings came from.
	/// </summary>
	public override void ConfigureTopBars()
	{
		UITopbar topBar = UINavigationManager.Instance.GetTopBar<UITopbar>();
		if (topBar != null)
		{
			// If no top bar is found, topBars keeps its previous value.
			topBars = new NavTopBar[] { topBar };
			topBar.ConfigureTopBar(UIStore.Placement.undefined, UITopbar.TopLeftButtonState.BACK, false, false, "UI_SETTINGS");
		}
	}

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback)
	{
		veilBehaviour.gameObject.SetActive(false);
		// The graphics dropdown only exists when a performance manager is present; its options are
		// that manager's profiles.
		PerformanceManager performance = Managers.Instance.performanceManager;
		graphicsDropdown.gameObject.SetActive(performance != null);
		if (performance != null)
		{
			// Options follow the profile order, so a dropdown index is the profile index used by
			// SetManualProfile and GetActualProfileIndex.
			graphicsDropdown.options = performance.performanceTable.profiles.ConvertAll(profile => new TMP_Dropdown.OptionData(profile.nameId));
		}
		ConfigureGraphics();
		// Removing the runtime listeners first keeps repeated configuration from stacking
		// duplicate handlers; persistent listeners set in the inspector are not removed.
		unitsDropdown.onValueChanged.RemoveAllListeners();
		unitsDropdown.onValueChanged.AddListener(SetUnits);
		languageDropdown.onValueChanged.RemoveAllListeners();
		languageDropdown.onValueChanged.AddListener(SetLanguage);
		restorePurchasesButton.gameObject.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);
		// A missing key reads as 0, so the button stays visible until the key holds a nonzero
		// value.
		rateUsButton.SetActive(PlayerPrefs.GetInt("RateUsPopup", 0) == 0);
		ManagerAnalytics.Instance.FireScreenView("Settings");
		// Calling ConfigurePreShow here, with a null callback, fills the controls before the base
		// screen setup runs.
		ConfigurePreShow(null);
		base.ConfigureScreen(callback);
	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		base.ConfigurePreShow(callback);
		locked = true;
		// Selecting the tab without notifying keeps the toggle's own handlers from switching
		// panels again.
		mainSettingsTab.SetIsOnWithoutNotify(true);
		SetGameSettings(true);
		SetGraphicsAndSoundSettings(false);
		SetSyncSettings(false);
		SetAccountStatus();
		locked = false;
		// Slider listeners are attached after the values are set, and the values are set without
		// notify, so this setup writes nothing to the player record.
		ConfigureVolume();
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		base.ConfigurePostShow(callback);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback)
	{
		UnlockExecution();
		// Volume changes only live in memory until this save, so it must run before the screen
		// hides.
		SaveAudioSettings();
		base.ConfigurePreHide(callback);
	}

	/// <summary>
	/// The tracking flag and error message are ignored and the label shows whatever id arrives.
	/// </summary>
	private void SetUserIdentifier(string id, bool trackingEnabled, string errorMsg)
	{
		userId = id;
		UpdateUserId();
	}

	private void UpdateUserId()
	{
		// Given an id of 42, the label reads the translation, one space, then 42; a null id leaves
		// a trailing space.
		userIdLabel.text = string.Format("{0} {1}", LocalizationManager.GetTranslation(USER_ID_KEY), userId);
	}

	public void SetGameSettings(bool enable)
	{
		gameSettingsScreen.SetActive(enable);
		// Enabled titles are opaque black and disabled ones opaque grey (66, 66, 66), as set in
		// the static constructor.
		gameSettingsTitle.color = ((!enable) ? labelDisabledColor : labelEnabledColor);
		if (enable)
		{
			SetCurrentControl();
			SetCurrentUnits();
			SetCurrentLanguage();
			// The user id is only asked for when the scene shows its label.
			if (userIdLabel.gameObject.activeSelf)
			{
				SetUserIdentifier(ManagerSocial.Instance.GetUserID(), true, null);
			}
		}
	}

	public void SetGraphicsAndSoundSettings(bool enable)
	{
		graphicsAndSoundSettingsScreen.SetActive(enable);
		graphicsAndSoundSettingsTitle.color = ((!enable) ? labelDisabledColor : labelEnabledColor);
		if (enable)
		{
			SetCurrentVolumes();
			SetCurrentGraphics();
		}
	}

	public void SetSyncSettings(bool enable)
	{
		syncSettingsScreen.SetActive(enable);
		syncSettingsTitle.color = ((!enable) ? labelDisabledColor : labelEnabledColor);
	}

	private void SetCurrentControl()
	{
		// A value outside the three cases leaves all toggles unchanged.
		switch (ManagerDAO.Instance.PlayerInfo.controlType)
		{
		// Each case only turns its own toggle on; the other toggles keep whatever state they had.
		// Only the Wheel case touches graphicsSection, hiding it.
		case ControlType.Buttons:
			SetControlArrows(true);
			break;
		case ControlType.Wheel:
			SetControlWheel(true);
			graphicsSection.SetActive(false);
			break;
		case ControlType.Accelerometer:
			SetControlGyro(true);
			break;
		}
	}

	private void SetControlArrows(bool enable)
	{
		arrowsToggle.SetIsOnWithoutNotify(enable);
	}

	private void SetControlWheel(bool enable)
	{
		wheelToggle.SetIsOnWithoutNotify(enable);
	}

	private void SetControlGyro(bool enable)
	{
		gyroToggle.SetIsOnWithoutNotify(enable);
	}

	private void SetCurrentUnits()
	{
		// The enum value is used directly as the option index, so the dropdown options must follow
		// the enum order.
		unitsDropdown.SetValueWithoutNotify((int)ManagerDAO.Instance.PlayerInfo.units);
	}

	private void SetUnits(int value)
	{
		ManagerDAO.Instance.PlayerInfo.units = (BrireVio.Utils.UnitSystem)value;
		// Units are saved immediately, unlike volumes, which wait for ConfigurePreHide.
		ManagerDAO.Instance.SavePlayerInfo();
	}

	private void SetCurrentLanguage()
	{
		languageDropdown.SetValueWithoutNotify((int)ManagerDAO.Instance.PlayerInfo.currentLanguage);
	}

	private void SetLanguage(int value)
	{
		// The localization keeps the choice in the player record and saves it.
		Managers.Instance.localizationManager.SetLanguage((LocalizationManager.Language)value);
	}

	private void ConfigureVolume()
	{
		// Each slider sets its volume in the player record, which the audio manager follows.
		sfxVolumeSlider.onValueChanged.RemoveAllListeners();
		sfxVolumeSlider.onValueChanged.AddListener(SetGameplaySfxVolume);
		musicVolumeSlider.onValueChanged.RemoveAllListeners();
		musicVolumeSlider.onValueChanged.AddListener(SetMusicVolume);
		uiSfxVolumeSlider.onValueChanged.RemoveAllListeners();
		uiSfxVolumeSlider.onValueChanged.AddListener(SetUiSfxVolume);
	}

	private void SetCurrentVolumes()
	{
		PlayerInfo_DAO playerInfo = ManagerDAO.Instance.PlayerInfo;
		// The sliders take the stored volumes, in the 0..1 slider range.
		sfxVolumeSlider.SetValueWithoutNotify(playerInfo.SfxVolume);
		// Only the graphics and sound tab calls this, so the sliders refresh only when that tab
		// opens.
		musicVolumeSlider.SetValueWithoutNotify(playerInfo.musicVolume);
		uiSfxVolumeSlider.SetValueWithoutNotify(playerInfo.UiSfxVolume);
	}

	public void SetGameplaySfxVolume(float value)
	{
		// Slider values in 0..1 show as whole percents by truncation, for example 0.456 gives 45
		// and 1.0 gives 100.
		ManagerDAO.Instance.PlayerInfo.SfxVolume = value;
		sfxVolumeValue.text = ((int)(value * 100f)).ToString();
	}

	public void SetMusicVolume(float value)
	{
		ManagerDAO.Instance.PlayerInfo.musicVolume = value;
		// Same truncation as the effects volume: 0.999 shows 99.
		musicVolumeValue.text = ((int)(value * 100f)).ToString();
	}

	public void SetUiSfxVolume(float value)
	{
		ManagerDAO.Instance.PlayerInfo.UiSfxVolume = value;
		uiSfxVolumeValue.text = ((int)(value * 100f)).ToString();
	}

	private void ConfigureGraphics()
	{
		graphicsDropdown.onValueChanged.RemoveAllListeners();
		graphicsDropdown.onValueChanged.AddListener(SetGraphics);
	}

	private void SetCurrentGraphics()
	{
		if (Managers.Instance.performanceManager != null)
		{
			// The guard matches ConfigureScreen, which hides the dropdown when there is no
			// performance manager.
			graphicsDropdown.SetValueWithoutNotify(Managers.Instance.performanceManager.GetActualProfileIndex());
		}
	}

	/// <summary>
	/// The chosen profile is applied and kept in the player record; the automatic measurement stops so
	/// it holds until the player changes it.
	/// </summary>
	public void SetGraphics(int value)
	{
		// No null check: this handler is reachable only through the graphics dropdown, which
		// ConfigureScreen hides when the manager is missing.
		Managers.Instance.performanceManager.StopMeasurement();
		Managers.Instance.performanceManager.SetManualProfile(value);
	}

	private void SetAccountStatus()
	{
		// The login button is clickable only when logged in.
		bool enabled = ManagerSocial.Instance.IsUserAuthenticated();
		accountLoginButton.enabled = enabled;
		// The text key follows the same flag, so the button reads as linked exactly when it is
		// enabled.
		string text = LocalizationManager.GetTranslation(enabled ? "str_mobile_login_account_linked" : "str_mobile_login_screen_button");
		// Writes to the first TextMeshProUGUI found on the button or its children.
		accountLoginButton.GetComponentInChildren<TextMeshProUGUI>().text = text;
	}

	/// <summary>
	/// Clears this screen's veil.
	/// </summary>
	private void UnlockExecution()
	{
		veilBehaviour.Activate(false);
	}

	private void SendMetric()
	{
		ManagerAnalytics.Instance.FireLogInSocial(ManagerAnalytics.LoginSocialPlacement.settings_alert_off);
	}

	/// <summary>
	/// Without an internet connection nothing happens here. A signed-in player only sees the
	/// button's state again; otherwise the sign-in runs and the button follows a success.
	/// </summary>
	public void TryLogin()
	{
		// Only a fully unreachable network returns early; a carrier or Wi-Fi connection proceeds.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			return;
		}
		if (ManagerSocial.Instance.IsUserAuthenticated())
		{
			SetAccountStatus();
			return;
		}
		// Unsubscribing before subscribing leaves exactly one handler, however often the button is
		// pressed.
		ManagerSocial.OnUserAuthenticated -= SetAccountStatus;
		ManagerSocial.OnUserAuthenticated += SetAccountStatus;
		ManagerSocial.Instance.Login();
	}

	private void SetRestorePurchases()
	{
		restorePurchasesButton.enabled = true;
	}

	public void ShowPrivacy()
	{
		// Application.OpenURL hands the address to the platform, which normally opens it outside
		// the app.
		Application.OpenURL(GameConstants.PATH_URL_POLICY);
	}

	public void ShowTerms()
	{
		Application.OpenURL(GameConstants.PATH_URL_TERM);
	}

	public void RateUs()
	{
		ManagerPopups.Instance.RateUsClick();
	}

	private void SaveAudioSettings()
	{
		ManagerDAO.Instance.SavePlayerInfo();
	}

	public UISettings()
	{
	}

	static UISettings()
	{
		// Both label colours are fully opaque; only the RGB channels differ.
		Color32 color = default(Color32);
		color.r = 0;
		color.g = 0;
		color.b = 0;
		color.a = byte.MaxValue;
		labelEnabledColor = color;
		Color32 color2 = default(Color32);
		color2.r = 66;
		color2.g = 66;
		color2.b = 66;
		color2.a = byte.MaxValue;
		labelDisabledColor = color2;
	}

	public TextMeshProUGUI userIdLabel;

	[Header("MAIN SETTINGS")]
	public Toggle mainSettingsTab;

	public GameObject gameSettingsScreen;

	public TextMeshProUGUI gameSettingsTitle;

	public GameObject graphicsAndSoundSettingsScreen;

	public TextMeshProUGUI graphicsAndSoundSettingsTitle;

	public GameObject syncSettingsScreen;

	public TextMeshProUGUI syncSettingsTitle;

	[Header("GAME SETTINGS")]
	public Toggle arrowsToggle;

	public Toggle wheelToggle;

	public Toggle gyroToggle;

	[Header("UNITS")]
	public TMP_Dropdown unitsDropdown;

	[Header("LANGUAGE")]
	public TMP_Dropdown languageDropdown;

	[Header("VOLUME")]
	public Slider sfxVolumeSlider;

	public TextMeshProUGUI sfxVolumeValue;

	public Slider musicVolumeSlider;

	public TextMeshProUGUI musicVolumeValue;

	public Slider uiSfxVolumeSlider;

	public TextMeshProUGUI uiSfxVolumeValue;

	[Header("GRAPHICS AND SOUND SETTINGS")]
	public GameObject graphicsSection;

	public TMP_Dropdown graphicsDropdown;

	[Header("SYNC SETTINGS")]
	public Button accountLoginButton;

	public Button restorePurchasesButton;

	[Header("Rate Us")]
	public GameObject rateUsButton;

	[Header("UI")]
	public VeilActivation veilBehaviour;

	/// <summary>
	/// Holds the last id passed to SetUserIdentifier, so UpdateUserId can rebuild the label from
	/// it.
	/// </summary>
	private string userId;

	private const string USER_ID_KEY = "str_settings_user_id";

	private const string USER_ID_FORMAT = "{0} {1}";

	private static readonly string[] UNITS_NAMES;

	private static readonly string[] LANGUAGE_NAMES;

	private static readonly Color32 labelEnabledColor;

	private static readonly Color32 labelDisabledColor;

	private bool locked;
}
