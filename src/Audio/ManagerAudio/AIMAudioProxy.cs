/*
 * Bridges the saved audio settings and the scene's events to one ManagerAudio. With autoRun, Start
 * loads the settings, pushes them to the manager, calls its BootMusicStart and reapplies a saved
 * mute; autoRun_Music then starts the chosen music theme. Volume setters write the new value into
 * both the shared volume object and the player record before pushing all volumes to the manager.
 * The pause, ads and menu presets scale or restore the manager's volumes with its reduction
 * factors, leaving the stored settings untouched.
 */
using UnityEngine;

namespace Audio.ManagerAudio
{
    /// <summary>
    /// Holds the volume settings (volumes from the player record, on flags from PlayerPrefs) and
    /// forwards play, stop, pause and volume requests to managerAudioInstance. Music calls are gated on MusicOn and ambient calls on
    /// SfxOn.
    /// </summary>
    public class AIMAudioProxy : WELDALOR.Singleton<AIMAudioProxy>
    {
        /// <summary>
        /// Every volume push and play call dereferences this, so it must be assigned before
        /// Initialize or any event fires.
        /// </summary>
        public ManagerAudio managerAudioInstance;
        public bool autoRun;
        public bool autoRun_Music;
        /// <summary>
        /// Only Menu and Gameplay are acted on in Start; any other value plays nothing.
        /// </summary>
        public MUSIC_ZONE start_music_theme;
        /// <summary>
        /// Replaced wholesale by LoadVolumeConfiguration and SetVolumeValues, and edited field by
        /// field by the volume setters and the mute methods.
        /// </summary>
        public VolumeConfiguration volume;

        public void Start()
        {
            if (this.autoRun)
            {
                this.LoadVolumeConfiguration();
                // Falls back to a ManagerAudio on the same object. It must be found before
                // Initialize, which sets its volumes.
                if (this.managerAudioInstance == null)
                    this.managerAudioInstance = this.GetComponent<ManagerAudio>();
                this.Initialize(this.volume);
                this.managerAudioInstance.SetAudioVolume(this.volume);
                // Reads the music volume through the singleton Instance, which must already
                // resolve when Start runs.
                this.managerAudioInstance.BootMusicStart(new VolumeConfiguration(AIMAudioProxy.Instance.volume.Music), true);
                // Music muted when last saved stays muted.
                if (!this.volume.MusicOn)
                    this.MuteAllAudio();
                this.SetVolumeDebug();
            }
            // This step runs even with autoRun off; managerAudioInstance and volume are then
            // whatever was assigned beforehand.
            if (!this.autoRun_Music)
                return;
            switch (this.start_music_theme)
            {
                case MUSIC_ZONE.Menu:
                    // Sets the raw music volume on the music controller's source before playing;
                    // MusicOn still decides in PlayMusicMenu whether anything starts.
                    this.managerAudioInstance.music_AudioControllerManager.audioSource.volume = AIMAudioProxy.Instance.volume.Music;
                    this.PlayMusicMenu();
                    break;
                case MUSIC_ZONE.Gameplay:
                    this.managerAudioInstance.music_AudioControllerManager.audioSource.volume = AIMAudioProxy.Instance.volume.Music;
                    this.PlayMusicGameplay();
                    break;
            }
        }

        /// <summary>
        /// Mute is wired to StopMusic and unmute to PlayMusicMenu, so unmuting always resumes the
        /// menu theme, even in gameplay.
        /// </summary>
        private void OnEnable()
        {
            SceneController.OnMusicPlay += new SceneController.MusicPlay(this.PlayMusicMenu);
            SceneController.OnMusicPlayGameplay += new SceneController.MusicPlayGameplay(this.PlayMusicGameplay);
            SceneController.OnMusicStop += new SceneController.MusicStop(this.StopMusic);
            SceneController.OnMusicMute += new SceneController.MusicMute(this.StopMusic);
            SceneController.OnMusicUnMute += new SceneController.MusicUnMute(this.PlayMusicMenu);
            SceneController.OnAmbientPlay += new SceneController.AmbientPlay(this.PlayAmbientMenu);
            SceneController.OnAmbientPlayGameplay += new SceneController.AmbientPlayGameplay(this.PlayAmbientGameplay);
            SceneController.OnAmbientStop += new SceneController.AmbientStop(this.StopAmbient);
        }

        private void OnDisable()
        {
            // Removing a freshly built delegate works because delegates compare equal by target
            // and method.
            SceneController.OnMusicPlay -= new SceneController.MusicPlay(this.PlayMusicMenu);
            SceneController.OnMusicPlayGameplay -= new SceneController.MusicPlayGameplay(this.PlayMusicGameplay);
            SceneController.OnMusicStop -= new SceneController.MusicStop(this.StopMusic);
            SceneController.OnMusicMute -= new SceneController.MusicMute(this.StopMusic);
            SceneController.OnMusicUnMute -= new SceneController.MusicUnMute(this.PlayMusicMenu);
            SceneController.OnAmbientPlay -= new SceneController.AmbientPlay(this.PlayAmbientMenu);
            SceneController.OnAmbientPlayGameplay -= new SceneController.AmbientPlayGameplay(this.PlayAmbientGameplay);
            SceneController.OnAmbientStop -= new SceneController.AmbientStop(this.StopAmbient);
        }

        public void LoadVolumeConfiguration()
        {
            // bool.Parse throws a FormatException if the stored Vibrate text is anything other
            // than True or False, ignoring case.
            bool boolean = bool.Parse(PlayerPrefs.GetString("Vibrate", "True"));
            // Volumes are the player's, kept in the player record, and each on flag defaults to on.
            // A flag counts as on only when its stored int is exactly 1.
            PlayerInfo_DAO playerInfo = ManagerDAO.Instance.PlayerInfo;
            this.volume = new VolumeConfiguration() { Music = playerInfo.musicVolume, Sfx = playerInfo.SfxVolume, UiSfx = playerInfo.UiSfxVolume, Vibrations = boolean, MusicOn = PlayerPrefs.GetInt("MusicIconOn", 1) == 1, SfxOn = PlayerPrefs.GetInt("SfxIconOn", 1) == 1, UiSfxOn = PlayerPrefs.GetInt("UiSfxIconOn", 1) == 1 };
        }

        public void Initialize(VolumeConfiguration volumeConfiguration) => this.SetVolumeValues(volumeConfiguration);

        /// <summary>
        /// The chained assignment updates the player record and the live settings together, then
        /// pushes all volumes, not just music.
        /// </summary>
        public void MusicVolumeChanged(float musicVolume)
        {
            this.volume.Music = ManagerDAO.Instance.PlayerInfo.musicVolume = musicVolume;
            this.managerAudioInstance.SetAudioVolume(this.volume);
            this.SetVolumeDebug();
        }

        public void SfxVolumeChanged(float SfxVolume)
        {
            this.volume.Sfx = ManagerDAO.Instance.PlayerInfo.SfxVolume = SfxVolume;
            this.managerAudioInstance.SetAudioVolume(this.volume);
            this.SetVolumeDebug();
        }

        public void UiSfxVolumeChanged(float UiSfxVolume)
        {
            this.volume.UiSfx = ManagerDAO.Instance.PlayerInfo.UiSfxVolume = UiSfxVolume;
            this.managerAudioInstance.SetAudioVolume(this.volume);
            this.SetVolumeDebug();
        }

        /// <summary>
        /// Keeps the passed object itself as the live settings, so later edits through either
        /// reference affect both.
        /// </summary>
        public void SetVolumeValues(VolumeConfiguration volumeValues)
        {
            this.volume = volumeValues;
            this.managerAudioInstance.SetAudioVolume(this.volume);
            this.SetVolumeDebug();
        }

        public void SetVolumeDebug()
        {
        }

        public void PlayMusicMenu()
        {
            if (!this.volume.MusicOn)
                return;
            this.managerAudioInstance.music_AudioControllerManager.PlayMusic(MUSIC_ZONE.Menu);
        }

        public void PlayMusicGameplay()
        {
            if (!this.volume.MusicOn)
                return;
            this.managerAudioInstance.music_AudioControllerManager.PlayMusic(MUSIC_ZONE.Gameplay);
        }

        /// <summary>
        /// Gated like the play calls, so a stop request while MusicOn is false leaves the music
        /// controller untouched.
        /// </summary>
        public void StopMusic()
        {
            if (!this.volume.MusicOn)
                return;
            this.managerAudioInstance.music_AudioControllerManager.StopMusic();
        }

        public void PauseMusic(bool pause = true)
        {
            if (!this.volume.MusicOn)
                return;
            this.managerAudioInstance.music_AudioControllerManager.PauseMusic(pause);
        }

        public void PlayAmbientMenu()
        {
            if (!this.volume.SfxOn)
                return;
            this.managerAudioInstance.ambient_AudioControllerManager.PlayAmbient(AMBIENT_ZONE.Menu);
        }

        public void PlayAmbientGameplay()
        {
            if (!this.volume.SfxOn)
                return;
            this.managerAudioInstance.ambient_AudioControllerManager.PlayAmbient(AMBIENT_ZONE.Gameplay);
        }

        public void PlayAmbientExample1()
        {
            if (!this.volume.SfxOn)
                return;
            this.managerAudioInstance.ambient_AudioControllerManager.PlayAmbient(AMBIENT_ZONE.Example1);
        }

        public void StopAmbient()
        {
            if (!this.volume.SfxOn)
                return;
            this.managerAudioInstance.ambient_AudioControllerManager.StopAmbient();
        }

        public void PauseAmbient(bool pause = true)
        {
            if (!this.volume.SfxOn)
                return;
            this.managerAudioInstance.ambient_AudioControllerManager.PauseAmbient(pause);
        }

        /// <summary>
        /// The flag and PlayerPrefs change even when no manager is assigned; only the music flag is
        /// cleared although the manager mutes everything.
        /// </summary>
        public void MuteAllAudio()
        {
            if (this.managerAudioInstance != null)
                this.managerAudioInstance.MuteAll();
            this.volume.MusicOn = false;
            PlayerPrefs.SetInt("MusicIconOn", 0);
        }

        public void UnMuteAllAudio()
        {
            if (this.managerAudioInstance != null)
                this.managerAudioInstance.UnMuteAll();
            this.volume.MusicOn = true;
            PlayerPrefs.SetInt("MusicIconOn", 1);
        }

        /// <summary>
        /// Example: Music 0.8 with a music reductor of 0.5 sends 0.4 to the music mixer reference.
        /// The stored volume stays 0.8 so UnSetAudioForPause can restore it. UI sfx is not reduced
        /// here.
        /// </summary>
        public void SetAudioForPause()
        {
            if (this.managerAudioInstance != null)
            {
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Music, this.volume.Music * this.managerAudioInstance.reductor_volume_for_pause_MUSIC);
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Sfx, this.volume.Sfx * this.managerAudioInstance.reductor_volume_for_pause_SFX);
            }
            // Each preset ends with PauseAmbient(false), which SfxOn gates like the other ambient
            // calls.
            this.PauseAmbient(false);
        }

        public void UnSetAudioForPause()
        {
            if (this.managerAudioInstance != null)
            {
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Music, this.volume.Music);
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Sfx, this.volume.Sfx);
            }
            this.PauseAmbient(false);
        }

        /// <summary>
        /// Unlike the pause preset, this also reduces UI sfx, using separate ads factors.
        /// </summary>
        public void SetAudioForAds()
        {
            if (this.managerAudioInstance != null)
            {
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Music, this.volume.Music * this.managerAudioInstance.reductor_volume_for_ads_MUSIC);
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Sfx, this.volume.Sfx * this.managerAudioInstance.reductor_volume_for_ads_SFX);
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_UISfx, this.volume.UiSfx * this.managerAudioInstance.reductor_volume_for_ads_UISFX);
            }
            this.PauseAmbient(false);
        }

        public void UnSetAudioForAds()
        {
            if (this.managerAudioInstance != null)
            {
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Music, this.volume.Music);
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Sfx, this.volume.Sfx);
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_UISfx, this.volume.UiSfx);
            }
            this.PauseAmbient(false);
        }

        /// <summary>
        /// Restores the same three stored volumes as UnSetAudioForAds.
        /// </summary>
        public void SetAudioForMenu()
        {
            if (this.managerAudioInstance != null)
            {
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Music, this.volume.Music);
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_Sfx, this.volume.Sfx);
                this.managerAudioInstance.SetVolume(this.managerAudioInstance.ref_UISfx, this.volume.UiSfx);
            }
            this.PauseAmbient(false);
        }
    }
}
