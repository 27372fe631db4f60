using UnityEngine.Audio;

namespace Audio.ManagerAudio {
/// <summary>
/// ManagerAudio's other half: the instance the sound events reach, the mixer groups its levels go to, the
/// levels under a pause or an ad, and the player's volumes from the player record, followed as they change.
/// </summary>
public partial class ManagerAudio {

	public static ManagerAudio Instance;

	public AudioMixerGroup audioMixerGroupMusic;
	public AudioMixerGroup audioMixerGroupCarFx;
	public AudioMixerGroup audioMixerGroupUIFx;
	public AudioMixerGroup audioMixerGroupGameFx;
	public AudioMixerGroup audioMixerGroupAmbientFx;

	public float reductor_volume_for_pause_MUSIC = 0.5f;
	public float reductor_volume_for_pause_SFX = 0.5f;
	public float reductor_volume_for_ads_MUSIC = 0.5f;
	public float reductor_volume_for_ads_SFX = 0.5f;
	public float reductor_volume_for_ads_UISFX = 0.5f;

	public AudioMixerGroup[] ref_Music { get { return new[] { audioMixerGroupMusic }; } }
	public AudioMixerGroup[] ref_Sfx { get { return new[] { audioMixerGroupAmbientFx, audioMixerGroupGameFx, audioMixerGroupCarFx }; } }
	public AudioMixerGroup[] ref_UISfx { get { return new[] { audioMixerGroupUIFx }; } }

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// True once the player record, which holds the volumes, is loaded.
	/// </summary>
	public bool ArePrefsLoaded() {
		return ManagerDAO.Instance.initialized;
	}

	VolumeConfiguration PlayerVolumes() {
		if (!ArePrefsLoaded()) return null;
		PlayerInfo_DAO playerInfo = ManagerDAO.Instance.PlayerInfo;
		return new VolumeConfiguration { Music = playerInfo.musicVolume, Sfx = playerInfo.SfxVolume, UiSfx = playerInfo.UiSfxVolume };
	}

	void FollowPlayerVolumes() {
		PlayerInfo_DAO playerInfo = ManagerDAO.Instance.PlayerInfo;
		playerInfo.MusicVolumeChange += volume => SetAudioVolume(PlayerVolumes());
		playerInfo.SfxVolumeChange += volume => SetAudioVolume(PlayerVolumes());
		playerInfo.UiSfxVolumeChange += volume => SetAudioVolume(PlayerVolumes());
	}

	/// <summary>
	/// Sets the groups to one 0..1 level, mapped onto minVol_DB..maxVol_DB.
	/// </summary>
	public void SetVolume(AudioMixerGroup[] groups, float _volume) {
		foreach (AudioMixerGroup group in groups)
			group.audioMixer.SetFloat(group.name, (maxVol_DB - minVol_DB) * _volume + minVol_DB);
	}

	/// <summary>
	/// At boot: the music takes the given level and, when asked to play, the menu theme starts unless music plays.
	/// </summary>
	public void BootMusicStart(VolumeConfiguration volumeConfig, bool play) {
		SetMusicVolume(volumeConfig.Music_Volume);
		if (play) music_AudioControllerManager.PlayMusicIfNotPlaying(MUSIC_ZONE.Menu);
	}
}
}
