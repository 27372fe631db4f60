/*
 * Boots the game's managers in the test engine and checks audio from end to end. Player volumes
 * stored through the DAO become decibel levels on the mixer groups. Scene audio events drive the
 * shared music, ambient, UI, gameplay and car sources held by the audio manager. The audio proxy
 * sets, mutes, saves and restores those levels. Each test waits for Managers.Instance to report
 * IsInitialized before it touches any manager. The asserted levels fit a straight line from -80 dB
 * at volume 0 to 0 dB at volume 1, so 0.25 gives -60 dB and 0.75 gives -20 dB.
 */
using System.Reflection;
using Audio.ManagerAudio;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

namespace Security.Tests
{
    public class AudioTests : EngineTest
    {
        /// <summary>
        /// Reads the mixer float named after the group, so each group must expose a parameter under
        /// its own name. When it doesn't, the assert fails with the group's name as its message.
        /// The value returned is in decibels.
        /// </summary>
        static float Level(AudioMixerGroup group)
        {
            Assert.True(group.audioMixer.GetFloat(group.name, out float db), group.name);
            return db;
        }

        [Fact]
        public void BootPlaysTheMenuMusicAndUISoundsAtThePlayersVolumes()
        {
            Managers boot = Managers.Instance;
            // The volumes are set and saved before Engine.Reset, so the levels checked after the
            // second boot come from the saved player info.
            RunUntil(() => boot.IsInitialized);
            boot.managerDAO.PlayerInfo.musicVolume = 0.5f;
            boot.managerDAO.PlayerInfo.SfxVolume = 0.25f;
            boot.managerDAO.SavePlayerInfo();

            Engine.Reset();
            boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            ManagerAudio audio = ManagerAudio.Instance;
            Assert.Same(boot.managerAudio, audio);
            // Music at 0.5 gives -40 dB. Ambient, gameplay and car effects all follow SfxVolume at
            // 0.25, which gives -60 dB. UI effects follow their own volume and sit at 0 dB, which
            // on that line is volume 1.
            Assert.Equal((-40f, -60f, -60f, -60f, 0f), (Level(audio.audioMixerGroupMusic), Level(audio.audioMixerGroupAmbientFx),
                Level(audio.audioMixerGroupGameFx), Level(audio.audioMixerGroupCarFx), Level(audio.audioMixerGroupUIFx)));
            // Only the player info changes here, with no save and no call into the audio manager,
            // yet the mixer is expected to follow at once: UI 0.75 gives -20 dB and music 0 gives
            // the floor of -80 dB.
            boot.managerDAO.PlayerInfo.UiSfxVolume = 0.75f;
            boot.managerDAO.PlayerInfo.musicVolume = 0f;
            Assert.Equal((-80f, -20f), (Level(audio.audioMixerGroupMusic), Level(audio.audioMixerGroupUIFx)));

            // The menu scene's music event, and the top bar's back button pressed.
            var menu = new GameObject("MenuMusic").AddComponent<Music_AudioEvent>();
            menu.music = MUSIC_ZONE.Menu;
            menu.PlayMusic();
            AudioSource music = audio.music_AudioControllerManager.audioSource;
            Assert.True(music.isPlaying);
            // The first clip of the menu zone is the one that plays, so that zone's soundsArray
            // must hold at least one clip.
            Assert.Same(audio.music_AudioControllerManager.musicZoneArray[(int)MUSIC_ZONE.Menu].soundsArray[0], music.clip);

            var back = new GameObject("Back").AddComponent<UI_AudioEvent_Panel>();
            back.uiSoundType = UI_SOUND_TYPE.SFX_Cancel;
            Assert.False(audio.ui_AudioControllerManager.audioSource.isPlaying);
            // The pointer data passed is null. The UI source is checked idle first, so the later
            // isPlaying shows that this press started it.
            back.OnPointerDown(null);
            Assert.True(audio.ui_AudioControllerManager.audioSource.isPlaying);
        }

        [Fact]
        public void ZoneMusicAndAmbiencePlayOutTheirTracksAndPauseWithTheGame()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            AudioSource music = boot.managerAudio.music_AudioControllerManager.audioSource;
            AudioSource ambient = boot.managerAudio.ambient_AudioControllerManager.audioSource;
            var menuMusic = new GameObject("MenuMusic").AddComponent<Music_AudioEvent>();
            menuMusic.music = MUSIC_ZONE.Menu;
            menuMusic.PlayMusic();
            var zone = new GameObject("Zone");
            var gameMusic = zone.AddComponent<Music_AudioEvent>();
            gameMusic.music = MUSIC_ZONE.Gameplay;
            var gameAmbient = zone.AddComponent<Ambient_AudioEvent>();
            gameAmbient.ambient = AMBIENT_ZONE.Gameplay;
            gameMusic.PlayMusic();
            gameAmbient.PlayAmbient();
            // Music and ambient each use one shared source, so the gameplay events replace the
            // menu music started above; the clip names match the zone names.
            Assert.Equal(("Gameplay", "Gameplay"), (music.clip.name, ambient.clip.name));

            // The pause screen's events: nothing plays while paused, however long the pause; both resume after.
            gameMusic.PauseMusic();
            gameAmbient.PauseAmbient();
            // The pause is checked after 5 s and again after a further 120 s, so it must hold well
            // past the end of any track.
            Engine.RunFor(5f);
            Assert.False(music.isPlaying || ambient.isPlaying);
            Engine.RunFor(120f);
            Assert.False(music.isPlaying || ambient.isPlaying);
            gameMusic.UnPauseMusic();
            gameAmbient.UnPauseAmbient();
            Assert.True(music.isPlaying && ambient.isPlaying);
            // Unpausing resumes the same Gameplay clips rather than starting others.
            Assert.Equal(("Gameplay", "Gameplay"), (music.clip.name, ambient.clip.name));
        }

        [Fact]
        public void GameplayEffectsPlayWhereTheyHappenAtTheEffectsLevelAndCarEffectsOnTheCarsSource()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // Effects are at half volume; with this setting the one-shot below is expected at
            // volume 0.01.
            boot.managerDAO.PlayerInfo.SfxVolume = 0.5f;

            // A demo element of the scene, its sound event given as its scene gives it, is enabled where it stands.
            var element = new GameObject("Element");
            // The element is built inactive, so the private FX_AudioEvent field set by reflection
            // is in place before Unity runs the demo component's Awake and OnEnable on
            // SetActive(true).
            element.SetActive(false);
            element.transform.position = new Vector3(3f, 0f, 7f);
            var flash = element.AddComponent<GameplayFX_AudioEvent>();
            flash.gameplayFXSoundType = GAMEPLAY_FX_SOUND_TYPE.GameplayFX_Flash;
            typeof(GamePlayElementDemo).GetField("FX_AudioEvent", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(element.AddComponent<GamePlayElementDemo>(), flash);
            element.SetActive(true);
            // The flash is found as a separate GameObject named One shot audio, placed where the
            // element stands at (3, 0, 7).
            AudioSource shot = GameObject.Find("One shot audio").GetComponent<AudioSource>();
            Assert.Equal("GameplayFX_Flash", shot.clip.name);
            Assert.Equal(new Vector3(3f, 0f, 7f), shot.transform.position);
            Assert.Equal(0.01f, shot.volume, 4);

            var car = new GameObject("Car").AddComponent<PlayerFX_AudioEvent>();
            // The car event needs no sound type set; it plays on the player FX controller's
            // source.
            car.ReproducePlayerFXSoundEffect();
            Assert.True(boot.managerAudio.playerFX_AudioControllerManager.audioSource.isPlaying);
        }

        // The audio proxy, a scene object beside the audio manager.
        static AIMAudioProxy SceneProxy(Managers boot)
        {
            // Adds the proxy beside the audio manager with autoRun on, then steps one frame so its
            // start-up code runs before the test calls into it.
            RunUntil(() => boot.IsInitialized);
            AIMAudioProxy proxy = boot.managerAudio.gameObject.AddComponent<AIMAudioProxy>();
            proxy.autoRun = true;
            Engine.Step();
            return proxy;
        }

        [Fact]
        public void VolumesAndMuteSetThroughTheProxyAreSavedAndComeBackAtTheNextStart()
        {
            AIMAudioProxy proxy = SceneProxy(Managers.Instance);
            ManagerAudio audio = ManagerAudio.Instance;
            // The proxy uses the same mapping as the player info: music 0.5 goes to -40 dB and
            // effects 0.25 to -60 dB.
            proxy.MusicVolumeChanged(0.5f);
            proxy.SfxVolumeChanged(0.25f);
            Assert.Equal((-40f, -60f), (Level(audio.audioMixerGroupMusic), Level(audio.audioMixerGroupGameFx)));
            proxy.MuteAllAudio();
            // The game is paused after the mute and left paused; the next start then checks that
            // the mute came back from the save.
            Engine.Pause(true);

            NextStart();
            proxy = SceneProxy(Managers.Instance);
            audio = ManagerAudio.Instance;
            // The saved volumes return unchanged and MusicOn is false from the mute, so every
            // group sits at -80 dB.
            Assert.Equal((0.5f, 0.25f, false), (proxy.volume.Music, proxy.volume.Sfx, proxy.volume.MusicOn));
            Assert.Equal((-80f, -80f, -80f), (Level(audio.audioMixerGroupMusic), Level(audio.audioMixerGroupUIFx), Level(audio.audioMixerGroupGameFx)));
            // Unmuting restores the saved levels, with UI still at 0 dB.
            proxy.UnMuteAllAudio();
            Assert.Equal((-40f, 0f, -60f), (Level(audio.audioMixerGroupMusic), Level(audio.audioMixerGroupUIFx), Level(audio.audioMixerGroupGameFx)));

            // An ad lowers every group, a pause all but the UI; each ends back at the player's volumes.
            proxy.SetAudioForAds();
            // With the player at music -40, UI 0 and effects -60 dB, an ad takes them to -60, -40
            // and -70 dB. A pause leaves UI at 0 dB and takes the other two to the same -60 and
            // -70 dB.
            Assert.Equal((-60f, -40f, -70f), (Level(audio.audioMixerGroupMusic), Level(audio.audioMixerGroupUIFx), Level(audio.audioMixerGroupGameFx)));
            proxy.UnSetAudioForAds();
            proxy.SetAudioForPause();
            Assert.Equal((-60f, 0f, -70f), (Level(audio.audioMixerGroupMusic), Level(audio.audioMixerGroupUIFx), Level(audio.audioMixerGroupGameFx)));
            proxy.UnSetAudioForPause();
            Assert.Equal((-40f, 0f, -60f), (Level(audio.audioMixerGroupMusic), Level(audio.audioMixerGroupUIFx), Level(audio.audioMixerGroupGameFx)));
        }
    }
}
