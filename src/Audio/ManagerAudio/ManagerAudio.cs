/*
 * Holds the five per-category controllers and the mixer groups, and maps volume levels from 0 to 1
 * onto decibel values between minVol_DB and maxVol_DB. Initialize loads stored player volumes when
 * there are any and applies them. It then marks every controller initialized, so their play calls
 * stop being ignored, and finally runs the callback. Mute methods force a group to -80 dB, while
 * unmute methods reapply the level kept in volumeConfiguration, which SetAudioVolume replaces
 * whenever it receives a non-null configuration.
 */
using System;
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

	public void Initialize(Action callback)
	{
		// Stored preferences also gate the music and car groups: until ArePrefsLoaded is true,
		// SetMusicVolume and SetCarFxVolume keep them at minVol_DB.
		CoppaDependency = ArePrefsLoaded();

		VolumeConfiguration volumeConfig = PlayerVolumes();
		// A stored configuration replaces the one set in the inspector; otherwise the inspector
		// values are applied as they are.
		if (volumeConfig != null) this.volumeConfiguration = volumeConfig;

        this.SetAudioVolume(volumeConfiguration);
		if (volumeConfig != null) FollowPlayerVolumes();

		// The controllers are flagged before the manager's own flag and before the callback, so
		// code run by the callback can already play sounds.
		ui_AudioControllerManager.initialized = music_AudioControllerManager.initialized = gameplayFX_AudioControllerManager.initialized
			= ambient_AudioControllerManager.initialized = playerFX_AudioControllerManager.initialized = true;
		initialized = true;
		callback?.Invoke();
	}

	public void Restart()
	{
	}

	/// <summary>
	/// Always reports the manager as ready to initialize.
	/// </summary>
	public bool CanInitialize()
	{
        return true;
	}

    #region Mute Methods

    /// <summary>
    /// Covers the UI, gameplay and music groups; the ambient and car groups keep their level.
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
		// Muting writes -80 directly instead of minVol_DB, so the two only match with the default
		// minimum.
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
		// Back to the configured level; a level of zero or less keeps the group silent.
		SetFx_UIVolume(volumeConfiguration.UI_FX_Volume, volumeConfiguration.UI_FX_Volume <= 0.0f);
    }

    public void UnMuteMusic() {
		SetMusicVolume(volumeConfiguration.Music_Volume);
    }

    public void UnMuteAmbientFx() {
		SetFx_FXAmbientVolume(volumeConfiguration.Ambient_FX_Volume);
    }

    public void UnMuteGameplayFx() {
		SetFx_FXGameplayVolume(volumeConfiguration.Gameplay_FX_Volume, volumeConfiguration.Gameplay_FX_Volume <= 0.0f);
    }

    public void UnMuteCarFx() {
		SetCarFxVolume(volumeConfiguration.Player_Car_FX_Volume, volumeConfiguration.Player_Car_FX_Volume <= 0.0f);
    }
    #endregion

    #region Set Methods
    /// <summary>
    /// Applies one level to the UI, ambient and gameplay groups. The music and car groups are left
    /// as they are, and the ambient group takes no mute flag.
    /// </summary>
    public void SetFxVolume(float _volume, bool mute) {
		SetFx_UIVolume(_volume, mute);
		SetFx_FXAmbientVolume(_volume );
		SetFx_FXGameplayVolume(_volume, mute);
    }
    private void SetFx_UIVolume(float _volume, bool mute)
    {
		// Linear map from level to decibels: with the defaults -80 and 0, a level of 0.5 gives (0
		// - -80) * 0.5 + -80 = -40 dB, and a level of 1 gives 0 dB.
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
        // Until preferences are loaded, music stays at minVol_DB whatever level is passed.
        if (!ArePrefsLoaded())
        {
            audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, minVol_DB);
            return;
        }
		float mN_Value = (maxVol_DB - minVol_DB) * _volume + minVol_DB;

		audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, mN_Value);
    }
    /// <summary>
    /// Uses the same mapping and preference gate as SetMusicVolume, plus a mute flag that forces
    /// minVol_DB.
    /// </summary>
    public void SetCarFxVolume(float _volume, bool mute) {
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
    /// Reapplies the configured music volume through the same mapping as SetMusicVolume.
    /// </summary>
    public void RefreshMusicVolume()  {
        if (!ArePrefsLoaded())
        {
            audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, minVol_DB);
            return;
        }
		float mN_Value = (maxVol_DB - minVol_DB) * volumeConfiguration.Music_Volume + minVol_DB;
		
        audioMixerGroupMusic.audioMixer.SetFloat(audioMixerGroupMusic.name, mN_Value);
    }



    public void SetAudioVolume(VolumeConfiguration volumeConfig) {
        if (volumeConfig == null)
        {
            // Nothing changes on null; the warning reports whether a stored configuration exists.
            Debug.LogWarning("A null volume of configuration is giving to set. Is it real? " + (PlayerVolumes() != null));
            return;
        }

		// The configuration is stored before the levels are applied because the unmute methods
		// restore from it.
		this.volumeConfiguration = volumeConfig;
		
		// Each level is passed through; a value of zero or less is passed with mute set, so the
		// group goes to minVol_DB. The same rule applies to each group below.
		SetFx_UIVolume(volumeConfig.UI_FX_Volume, volumeConfig.UI_FX_Volume <= 0.0f);

	    SetFx_FXAmbientVolume(volumeConfig.Ambient_FX_Volume);

	    SetFx_FXGameplayVolume(volumeConfig.Gameplay_FX_Volume, volumeConfig.Gameplay_FX_Volume <= 0.0f);

		SetMusicVolume(volumeConfig.Music_Volume);

		SetCarFxVolume(volumeConfig.Player_Car_FX_Volume, volumeConfig.Player_Car_FX_Volume <= 0.0f);
    }

	public void ApplicationPause()
	{
	}

	public void ApplicationResume()
	{
	}
}
}
