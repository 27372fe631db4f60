using System;
using System.Collections.Generic;
using Audio;
using Lean;
using Lean.Localization;
using Metrics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings screen with three tabs (game, graphics and sound, sync); UI widgets are filled from the
/// persisted player data each time the screen is shown.
/// </summary>
public class UISettings : NavScreen
{
	/// <summary>
	/// Restores the veil state when the object is disabled, so navigation input is not left blocked
	/// if the screen goes away without passing through ConfigurePreHide.
	/// </summary>
	private void OnDisable()
	{
		UnlockExecution();
	}

	public override void ConfigureTopBars()
	{
		base.ConfigureTopBars();
		topBars[0].ShowPrevious(true);
		topBars[0].ShowNext(false);
		topBars[0].ShowClose(false);
		topBars[1].ShowPrevious(false);
		topBars[1].ShowNext(false);
		topBars[1].ShowClose(false);
		// With one screen or fewer on the navigation stack there is nothing to go back to, so the
		// back button is hidden again after being shown above.
		if (NavigationController.GetInstance().CurrentStack.Count <= 1)
		{
			topBars[0].ShowPrevious(false);
		}
		UIUtils.Instance.ShowTopBarPlayerWalletAndGems(topBars[0]);
	}

	public override void ConfigureScreen(Action<NavScreen, NavTopBar[]> callback)
	{
		base.ConfigureScreen(null);
		veilBehaviour.gameObject.SetActive(false);
		// The graphics dropdown only exists when a RenderingController is present; its options are
		// filled from that controller's variants.
		graphicsDropdown.gameObject.SetActive(RenderingController.GetInstance() != null);
		if (RenderingController.GetInstance() != null)
		{
			graphicsDropdown.options = RenderingController.GetInstance().GetGraphicVariants();
		}
		restorePurchasesButton.gameObject.SetActive(PlatformSpecific.GetInstance().URL.ShouldShowRestorePurchase());
		rateUsButton.SetActive(UIUtils.Instance.ShouldDisplayRateUsButton());
		// Removing before adding keeps exactly one wallet listener registered even when
		// ConfigureScreen runs more than once.
		PlayerData.RemoveListener(OnPlayerWalletUpdated);
		PlayerData.AddListener(OnPlayerWalletUpdated);
		AppMetrics.TrackScreen(AppMetrics.Screen.SETTINGS);
		// ConfigurePreShow is called directly here, so the first configuration also resets tabs
		// and values.
		ConfigurePreShow(null);
	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		base.ConfigurePreShow(null);
		// locked is raised around the tab and value setup that follows.
		locked = true;
		// SetIsOnWithoutNotify selects the main tab without firing its toggle callbacks; the game
		// tab is then shown and the other two hidden, matching that tab.
		mainSettingsTab.SetIsOnWithoutNotify(true);
		SetGameSettings(true);
		SetGraphicsAndSoundSettings(false);
		SetSyncSettings(false);
		SetAccountStatus();
		locked = false;
		// A fresh VolumeConfiguration is built on every show, after the widgets have been set.
		ConfigureVolume();
	}

	public override void ConfigurePostShow(Action<NavScreen> callback)
	{
		base.ConfigurePostShow(null);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback)
	{
		base.ConfigurePreHide(null);
		UnlockExecution();
		// Volume changes made on this screen are persisted only here, when the screen starts to
		// hide.
		SaveAudioSettings();
	}

	/// <summary>
	/// Callback for the tracking library; the tracking flag and error message are ignored and the
	/// label shows whatever id arrives.
	/// </summary>
	private void SetUserIdentifier(string id, bool trackingEnabled, string errorMsg)
	{
		userId = id;
		UpdateUserId();
	}

	private void UpdateUserId()
	{
		userIdLabel.text = string.Format("{0} {1}", LeanLocalization.GetTranslationText("str_settings_user_id"), userId);
	}

	private void SetGameSettings(bool enable)
	{
		gameSettingsScreen.SetActive(enable);
		// The tab title goes black when active and grey (66,66,66) when inactive.
		gameSettingsTitle.color = ((!enable) ? labelDisabledColor : labelEnabledColor);
		if (enable)
		{
			SetCurrentControl();
			SetCurrentUnits();
			SetCurrentLanguage();
			userIdLabel.gameObject.SetActive(PlatformSpecific.GetInstance().URL.ShouldShowTrackingId());
			// The user id is only requested when the platform shows the tracking id label.
			if (userIdLabel.gameObject.activeSelf)
			{
				TrackingLibraryController.GetInstance().GetUserIdentifier(SetUserIdentifier);
			}
		}
	}

	private void SetGraphicsAndSoundSettings(bool enable)
	{
		graphicsAndSoundSettingsScreen.SetActive(enable);
		graphicsAndSoundSettingsTitle.color = ((!enable) ? labelDisabledColor : labelEnabledColor);
		if (enable)
		{
			SetCurrentVolumes();
			SetCurrentGraphics();
		}
	}

	private void SetSyncSettings(bool enable)
	{
		syncSettingsScreen.SetActive(enable);
		syncSettingsTitle.color = ((!enable) ? labelDisabledColor : labelEnabledColor);
	}

	private void SetCurrentControl()
	{
		// currentControlStyle is stored as an int and cast to SimpleData.Control; a value outside
		// the three cases leaves all toggles unchanged.
		SimpleData simpleData = (SimpleData)PlayerData.GetPersistentMainData();
		switch ((SimpleData.Control)simpleData.currentControlStyle)
		{
		case SimpleData.Control.BUTTONS:
			SetControlArrows(true);
			break;
		case SimpleData.Control.TILT_WHEEL:
			SetControlWheel(true);
			// With the tilt-wheel style the graphics section is hidden.
			graphicsSection.SetActive(false);
			break;
		case SimpleData.Control.GYRO:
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
		ExtraData extraData = (ExtraData)PlayerData.GetPersistentExtra();
		// The stored units value is used directly as the dropdown index, so its order must match
		// the stored values.
		unitsDropdown.SetValueWithoutNotify(extraData.units);
	}

	private void SetUnits(int value)
	{
		ExtraData extraData = (ExtraData)PlayerData.GetPersistentExtra();
		extraData.units = value;
		PlayerData.SetPersistentExtra(extraData);
	}

	private void SetCurrentLanguage()
	{
		SimpleData simpleData = (SimpleData)PlayerData.GetPersistentMainData();
		// The stored language value is the dropdown index as well.
		languageDropdown.SetValueWithoutNotify(simpleData.language);
	}

	private void SetLanguage(int value)
	{
		SimpleData simpleData = (SimpleData)PlayerData.GetPersistentMainData();
		simpleData.language = value;
		PlayerData.SetPersistentMainData(simpleData);
	}

	private void ConfigureVolume()
	{
		volumeConfiguration = new ManagerAudio.VolumeConfiguration(sfxVolumeSlider, musicVolumeSlider, uiSfxVolumeSlider, sfxVolumeValue, musicVolumeValue, uiSfxVolumeValue, SetGameplaySfxVolume, SetMusicVolume, SetUiSfxVolume);
	}

	private void SetCurrentVolumes()
	{
		// Without an audio manager the sliders keep whatever values they had.
		if (!(ManagerAudio.Instance != null))
		{
			return;
		}
		ManagerAudio.Instance.Configure(ManagerAudio.Instance.GetVolumeConfiguration());
		SimpleData simpleData = (SimpleData)PlayerData.GetPersistentMainData();
		// The sliders take the stored volumes, which appear to use the 0..1 slider range.
		sfxVolumeSlider.SetValueWithoutNotify(simpleData.volume);
		musicVolumeSlider.SetValueWithoutNotify(simpleData.musicVolume);
		uiSfxVolumeSlider.SetValueWithoutNotify(simpleData.uiSFXVolume);
	}

	public void SetGameplaySfxVolume(float value)
	{
		// Slider values in 0..1 become whole percents by truncation, for example 0.456 gives 45
		// and 1.0 gives 100.
		volumeConfiguration.SfxVolume = (int)(value * 100f);
	}

	public void SetMusicVolume(float value)
	{
		volumeConfiguration.MusicVolume = (int)(value * 100f);
	}

	public void SetUiSfxVolume(float value)
	{
		volumeConfiguration.UiSfxVolume = (int)(value * 100f);
	}

	private void ConfigureGraphics()
	{
		// Clearing the listeners first keeps SetGraphics from being registered twice.
		graphicsDropdown.onValueChanged.RemoveAllListeners();
		graphicsDropdown.onValueChanged.AddListener(SetGraphics);
	}

	private void SetCurrentGraphics()
	{
		if (RenderingController.GetInstance() != null)
		{
			graphicsDropdown.SetValueWithoutNotify(RenderingController.GetInstance().GetActiveQuality());
		}
	}

	public void SetGraphics(int value)
	{
	}

	private void SetAccountStatus()
	{
		// The login button is clickable only when a service exists and is logged in; with no
		// service the button text is null.
		bool enabled = accountService != null && accountService.isLoggedIn;
		accountLoginButton.enabled = enabled;
		string text = ((accountService != null) ? ManagerLocalization.GetText(accountService.isLoggedIn ? "str_mobile_login_account_linked" : "str_mobile_login_screen_button") : null);
		UIUtils.Instance.SetButtonText(accountLoginButton, text);
	}

	/// <summary>
	/// Clears this screen's veil and turns on the navigation controller's veil.
	/// </summary>
	private void UnlockExecution()
	{
		veilBehaviour.Activate(false);
		NavigationController.GetInstance().veilBehaviour.Activate(true);
	}

	private void SendMetric()
	{
		AppMetrics.LogEvent(AppMetrics.Events.LOGIN_CLICKED, new EventMetricData
		{
			originId = AppMetrics.Sources.SETTINGS,
			data = new EventMetricDataContent
			{
				loginOption = "google_play"
			}
		});
	}

	public void TryLogin()
	{
		// Without an internet connection nothing happens here; VerifyInternetConnection is given
		// the SETTINGS source.
		if (!UIUtils.Instance.VerifyInternetConnection(AppMetrics.Sources.SETTINGS))
		{
			return;
		}
		if (accountService == null)
		{
			return;
		}
		if (accountService.isLoggedIn)
		{
			NavigationController.GetInstance().Push(new ShowOptionsDialogParams
			{
				dialogId = "account_linked",
				dialogTitle = ManagerLocalization.GetText("str_mobile_login_account_linked_title"),
				dialogMessage = ManagerLocalization.GetText("str_mobile_login_account_linked_prompt"),
				titleImageID = ID_IMAGE.POP_UP_LOGIN,
				options = new IOptionWrapper[1]
				{
					new PopUpCancelWrapper("str_ok", 72, 24)
				},
				closeOnBackgroundClick = true,
				closeGameObject = veilBehaviour.gameObject
			});
		}
		else
		{
			NavigationController.GetInstance().Push(new ShowAccountServiceLoginDialogParams
			{
				dialogId = "mobile_login_options",
				dialogTitle = ManagerLocalization.GetText("str_mobile_login_google_play_font"),
				dialogMessage = ManagerLocalization.GetText("str_mobile_login_google_play_sign_in_message"),
				titleImageID = ID_IMAGE.MOBILE_LOGIN_GOOGLE_PLAY_ICON,
				wrappers = new PopUpYesNoWrapper[1]
				{
					new PopUpYesNoWrapper(null, () =>
					{
						// The sign-in wrapper returns true straight away, before the interactive
						// login reports back; closePopUp is false, so the dialog stays open while
						// the login runs.
						accountService.LoginInteractive(delegate(Dictionary<string, object> data)
						{
							// Any result containing an "errorMessage" key counts as failure and
							// its text is shown as it stands.
							if (data.ContainsKey("errorMessage"))
							{
								NavigationController.GetInstance().Push(new ShowOptionsDialogParams
								{
									dialogId = "account_linked_error",
									dialogTitle = ManagerLocalization.GetText("str_mobile_login_account_linked_title"),
									dialogMessage = data["errorMessage"].ToString(),
									titleImageID = ID_IMAGE.POP_UP_LOGIN,
									options = new IOptionWrapper[1]
									{
										new PopUpCancelWrapper("str_ok", 72, 24)
									}
								});
							}
							else
							{
								NavigationController.GetInstance().Push(new ShowOptionsDialogParams
								{
									dialogId = "account_linked",
									dialogTitle = ManagerLocalization.GetText("str_mobile_login_account_linked_title"),
									dialogMessage = ManagerLocalization.GetText("str_mobile_login_account_linked_prompt"),
									titleImageID = ID_IMAGE.POP_UP_LOGIN,
									options = new IOptionWrapper[1]
									{
										new PopUpCancelWrapper("str_ok", 72, 24)
									},
									closeOnBackgroundClick = true,
									closeGameObject = veilBehaviour.gameObject
								});
								// The button state is refreshed only after a login that succeeds.
								SetAccountStatus();
							}
						});
						return true;
					}, "str_mobile_login_sign_in_button", "str_mobile_login_button_cancel", 168, 0, 24, 24, closePopUp: false)
				},
				closeGameObject = veilBehaviour.gameObject,
				closeOnBackgroundClick = true,
				customOnCancelEvent = UnlockExecution
			});
		}
	}

	private void SetRestorePurchases()
	{
		restorePurchasesButton.enabled = true;
	}

	public void ShowPrivacy()
	{
		PopUpWebURL.ShowURLPopUp(GameConstants.PATH_URL_POLICY);
	}

	public void ShowTerms()
	{
		PopUpWebURL.ShowURLPopUp(GameConstants.PATH_URL_TERM);
	}

	public void RateUs()
	{
		AppMetrics.LogEvent(AppMetrics.Events.RATE_US_CLICKED, new EventMetricData
		{
			originId = AppMetrics.Sources.SETTINGS,
			data = new EventMetricDataContent()
		});
		UIUtils.Instance.RateUsPlatformSpecific();
	}

	private void SaveAudioSettings()
	{
		PlayerData.Save();
	}

	public UISettings()
	{
	}

	/// <summary>
	/// Enabled labels are opaque black and disabled ones opaque dark grey.
	/// </summary>
	static UISettings()
	{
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

	private string userId;

	private const string USER_ID_KEY = "str_settings_user_id";

	private const string USER_ID_FORMAT = "{0} {1}";

	private static readonly string[] UNITS_NAMES;

	private static readonly string[] LANGUAGE_NAMES;

	private static readonly Color32 labelEnabledColor;

	private static readonly Color32 labelDisabledColor;

	private ManagerAudio.VolumeConfiguration volumeConfiguration;

	private bool locked;
}
