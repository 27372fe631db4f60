using System;
using Stores.Sources;
using UnityEngine;
using UnityEngine.Audio;

#pragma warning disable 108, 114

namespace Audio.ManagerAudio {
public partial class ManagerAudio : MonoBehaviour, IManagerable {

	public UI_AudioController ui_AudioControllerManager;
	public Music_AudioController music_AudioControllerManager;
	public GameplayFX_AudioController gameplayFX_AudioControllerManager;
	public Ambient_AudioController ambient_AudioControllerManager;
	public PlayerFX_AudioController playerFX_AudioControllerManager;

	public AudioMixer masterAudioMixer;

	public float minVol_DB = -80;
	public float maxVol_DB = 0;

	private float muteVolume;
	private float realVolume_DB;
	
	public VolumeConfiguration volumeConfiguration;

	public bool CoppaDependency { get; set; }

	/// <summary>
	/// Checks if the component is already initialize, used to start things when the component is ready.
	/// </summary>
	public bool initialized { get; set; }

	/// <summary>
	/// A saved volume configuration replaces the inspector one only when it is not null. The
	/// callback always runs once the volumes are applied.
	/// </summary>
	public void Initialize(Action callback)
	{
		CoppaDependency = Data.Repositories.PlayerInfoProvider.InfoIsLoaded;

		VolumeConfiguration volumeConfig = Data.Repositories.PlayerInfoProvider.GetAudioVolumeConfiguration();
		if (volumeConfig != null) this.volumeConfiguration = volumeConfig;

        this.SetAudioVolume(volumeConfiguration);

		initialized = true;
		callback.Invoke();
	}

	public void Restart()
	{
	}

	public bool CanInitialize()
	{
        return true;
	}

    #region Mute Methods

    /// <summary>
    /// Ambient and car groups are not touched here.
    /// </summary>
    public void MuteAll() {
        MuteUIFx();
        MuteGameplayFx();
        MuteMusic();
    }

    public void MuteFx() {
        MuteUIFx();
        MuteGameplayFx();
    }
   
    /// <summary>
    /// Covers the ambient, car and gameplay groups, but not UI or music.
    /// </summary>
    public void MuteAllGameplayFx()
    {
        ManagerAudio.Instance.MuteAmbientFx();
        ManagerAudio.Instance.MuteCarFx();
        ManagerAudio.Instance.MuteGameplayFx();
    }

    public void MuteGameplayAndCarFx()
    {
        ManagerAudio.Instance.MuteCarFx();
        ManagerAudio.Instance.MuteGameplayFx();
    }

    public void MuteMusic() {
		// Mute writes a fixed -80 dB, whatever minVol_DB is set to.
		audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, -80);
    }

    public void MuteCarFx() {
		audioMixerGroupCarFx.audioMixer.SetFloat(audioMixerGroupCarFx.name, -80);
    }

    public void MuteUIFx() {
		audioMixerGroupUIFx.audioMixer.SetFloat(audioMixerGroupUIFx.name, -80);
    }

    public void MuteGameplayFx() {
		audioMixerGroupGameFx.audioMixer.SetFloat(audioMixerGroupGameFx.name, -80);
    }

    public void MuteAmbientFx() {
		audioMixerGroupAmbientFx.audioMixer.SetFloat(audioMixerGroupAmbientFx.name, -80);
    }
    #endregion

    #region UnMute Methods
    public void UnMuteGameplayAndCarFx() {
		UnMuteCarFx();
		UnMuteGameplayFx();
    }

    public void UnMuteAllGameplayFx() {
        UnMuteAmbientFx();
        UnMuteCarFx();
        UnMuteGameplayFx();
    }

    public void UnMuteFx() {
        UnMuteUIFx();
        UnMuteGameplayFx();
    }

    public void UnMuteAll() {
        UnMuteUIFx();
        UnMuteGameplayFx();
        UnMuteMusic();
    }

    public void UnMuteUIFx() {
		// If the key is missing, GetFloat returns 0, which maps to minVol_DB. A stored MuteUI flag
		// of 1 keeps the group silent.
		SetFx_UIVolume(PlayerPrefs.GetFloat("UIVolume"), PlayerPrefs.GetInt("MuteUI", 0) == 1);
    }

    public void UnMuteMusic() {
		SetMusicVolume(PlayerPrefs.GetFloat("MusicVolume"));
    }

    public void UnMuteAmbientFx() {
		SetFx_FXAmbientVolume(PlayerPrefs.GetFloat("FXAmbientVolume"));
    }

    public void UnMuteGameplayFx() {
		SetFx_FXGameplayVolume(PlayerPrefs.GetFloat("FXGameplayVolume"), PlayerPrefs.GetInt("MuteFXGameplayVolume", 0) == 1);
    }

    public void UnMuteCarFx() {
		SetCarFxVolume(PlayerPrefs.GetFloat("CarFxVolume"), PlayerPrefs.GetInt("MuteCarFxVolume", 0) == 1);
    }
    #endregion

    #region Set Methods
    /// <summary>
    /// One value is applied to the UI, ambient and gameplay groups. Ambient has no mute flag.
    /// </summary>
    public void SetFxVolume(float _volume, bool mute) {
		SetFx_UIVolume(_volume, mute);
		SetFx_FXAmbientVolume(_volume );
		SetFx_FXGameplayVolume(_volume, mute);
    }
    private void SetFx_UIVolume(float _volume, bool mute)
    {
		// Maps 0..1 linearly onto minVol_DB..maxVol_DB. With -80 and 0, a value of 0.5 gives -40
		// dB and 1 gives 0 dB. Mute forces minVol_DB.
		float mN_Value = (mute) ? minVol_DB : (maxVol_DB - minVol_DB) * _volume + minVol_DB; ;
		audioMixerGroupUIFx.audioMixer.SetFloat(audioMixerGroupUIFx.name, mN_Value);
    }
    
    private void SetFx_FXAmbientVolume(float _volume)
    {
		float mN_Value = (maxVol_DB - minVol_DB) * _volume + minVol_DB;
		audioMixerGroupAmbientFx.audioMixer.SetFloat(audioMixerGroupAmbientFx.name, mN_Value);
	}

	private void SetFx_FXGameplayVolume(float _volume, bool mute)
    {
		float mN_Value = (mute) ? minVol_DB : (maxVol_DB - minVol_DB) * _volume + minVol_DB;
		audioMixerGroupGameFx.audioMixer.SetFloat(audioMixerGroupGameFx.name, mN_Value);
	}
    
    public void SetMusicVolume(float _volume) {
        // Until the prefs are loaded, music is held at minVol_DB and the value passed in is
        // ignored.
        if (!ArePrefsLoaded())
        {
            audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, minVol_DB);
            return;
        }
		float mN_Value = (maxVol_DB - minVol_DB) * _volume + minVol_DB;

		audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, mN_Value);
    }
    public void SetCarFxVolume(float _volume, bool mute) {
        // Until the prefs are loaded, car sounds are held at minVol_DB.
        if (!ArePrefsLoaded())
        {
            audioMixerGroupCarFx.audioMixer.SetFloat(audioMixerGroupCarFx.name, minVol_DB);
            return;
        }
		float mN_Value = (mute) ? minVol_DB : (maxVol_DB - minVol_DB) * _volume + minVol_DB;

		audioMixerGroupCarFx.audioMixer.SetFloat(audioMixerGroupCarFx.name, mN_Value);
    }
    #endregion
    /// <summary>
    /// Reapplies the saved MusicVolume pref through the same mapping as SetMusicVolume.
    /// </summary>
    public void RefreshMusicVolume()  {
        if (!ArePrefsLoaded())
        {
            audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, minVol_DB);
            return;
        }
		float mN_Value = (maxVol_DB - minVol_DB) * PlayerPrefs.GetFloat("MusicVolume") + minVol_DB;
		
        audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, mN_Value);
    }



    public void SetAudioVolume(VolumeConfiguration volumeConfig) {
        // A null config is only logged. The current mixer levels and the stored configuration stay
        // unchanged.
        if (volumeConfig == null)
        {
            Debug.LogWarning("A null volume of configuration is giving to set. Is it real? " + (Data.Repositories.PlayerInfoProvider.GetAudioVolumeConfiguration() != null));
            return;
        }

		this.volumeConfiguration = volumeConfig;
		
		// Any positive value plays the group at full level 1.0. A value of zero or less is passed
		// through with mute set, so the group goes to minVol_DB. The same rule applies to each
		// group below.
		if (volumeConfig.ui > 0.0f)
			SetFx_UIVolume(1.0f, volumeConfig.ui <= 0.0f);
		else
			SetFx_UIVolume(volumeConfig.ui, volumeConfig.ui <= 0.0f);

		// Ambient has no mute flag, so a value of zero or less is mapped directly.
		if (volumeConfig.gameAmbient > 0.0f)
	        SetFx_FXAmbientVolume(1.0f);
		else
	        SetFx_FXAmbientVolume(volumeConfig.gameAmbient);

		if (volumeConfig.gameActionSFX > 0.0f)
	        SetFx_FXGameplayVolume(1.0f, volumeConfig.gameActionSFX <= 0.0f);
		else
	        SetFx_FXGameplayVolume(volumeConfig.gameActionSFX, volumeConfig.gameActionSFX <= 0.0f);

		if (volumeConfig.music > 0.0f)
			SetMusicVolume(1.0f);
		else
			SetMusicVolume(volumeConfig.music);

		if (volumeConfig.gameMotorSFX > 0.0f)
			SetCarFxVolume(1.0f, volumeConfig.gameMotorSFX <= 0.0f);
		else
			SetCarFxVolume(volumeConfig.gameMotorSFX, volumeConfig.gameMotorSFX <= 0.0f);
    }

	public void ApplicationPause()
	{
	}

	public void ApplicationResume()
	{
	}
}
}
