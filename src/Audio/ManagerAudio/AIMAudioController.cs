/*
 * Plays clips through a fixed array of AudioPlayer entries and keeps their volumes in step with
 * the shared AIMAudioProxy settings. Every PlayAudioClip variant uses the player at index 12,
 * resets its source settings and starts the clip. They differ in positioning, distance range and
 * whether earlier playback is stopped first. RefreshVolumeConfiguration scales each player's
 * volume by its AudioType, while StopAllTracks and PauseAllTracks act on every player. The
 * soundEnabled flag blocks playing and stopping but not pausing.
 */
using UnityEngine;

namespace Audio.ManagerAudio
{
    [RequireComponent(typeof(AudioSource))]
    public class AIMAudioController : MonoBehaviour
    {
        /// <summary>
        /// When false, the play methods and StopAllTracks return at once; PauseAllTracks ignores
        /// it.
        /// </summary>
        public bool soundEnabled = true;
        public AudioPlayer[] AudioPlayers;
        /// <summary>
        /// Multiplier applied to the music, sfx and uisfx volumes in RefreshVolumeConfiguration.
        /// </summary>
        public float mainVolume;
        // Set by ManagerAudio once the volumes are applied; the controllers play nothing before.
        public bool initialized;
        /// <summary>
        /// Looks the component up on every access instead of caching it; RequireComponent makes
        /// sure one exists.
        /// </summary>
        public AudioSource audioSource { get { return GetComponent<AudioSource>(); } }

        public void PlayAudioClip(AudioClip clip, bool loop = false)
        {
            if (clip == null || !this.soundEnabled)
                return;
            // The played list tracks clips on this player. A new clip is added. A repeated clip
            // when the list holds more than one entry stops playback and resets the list to that
            // clip, e.g. [A,B] plus A gives [A]. With [A] plus A, the list is left unchanged.
            if (!this.AudioPlayers[12].played.Contains(clip))
                this.AudioPlayers[12].played.Add(clip);
            else if (this.AudioPlayers[12].played.Count > 1)
            {
                this.AudioPlayers[12].audioSource.Stop();
                this.AudioPlayers[12].played.Clear();
                this.AudioPlayers[12].played.Add(clip);
            }
            // The object is activated before Play because Unity does not play a source on an
            // inactive object.
            this.AudioPlayers[12].gameObject.SetActive(true);
            this.AudioPlayers[12].audioSource.loop = loop;
            this.AudioPlayers[12].audioSource.clip = clip;
            this.AudioPlayers[12].audioSource.mute = false;
            this.AudioPlayers[12].audioSource.Play();
            this.AudioPlayers[12].audioSource.panStereo = 0.0f;
            this.AudioPlayers[12].audioSource.spread = 0.0f;
            this.AudioPlayers[12].audioSource.reverbZoneMix = 0.0f;
            // Assigned after Play, this still rewinds the playing clip to its start.
            this.AudioPlayers[12].audioSource.time = 0.0f;
            this.AudioPlayers[12].audioSource.rolloffMode = AudioRolloffMode.Linear;
            // Position is not set here, so the source plays wherever the positional overloads last
            // moved it, with the wider 250 to 700 linear range.
            this.AudioPlayers[12].audioSource.minDistance = 250f;
            this.AudioPlayers[12].audioSource.maxDistance = 700f;
        }

        public void PlayAudioClip(AudioClip clip, Vector3 position, bool loop = false)
        {
            if (clip == null || !this.soundEnabled)
                return;
            if (!this.AudioPlayers[12].played.Contains(clip))
                this.AudioPlayers[12].played.Add(clip);
            else if (this.AudioPlayers[12].played.Count > 1)
            {
                this.AudioPlayers[12].audioSource.Stop();
                this.AudioPlayers[12].played.Clear();
                this.AudioPlayers[12].played.Add(clip);
            }
            this.AudioPlayers[12].gameObject.SetActive(true);
            this.AudioPlayers[12].audioSource.loop = loop;
            // Moves the shared source; the position persists for later calls to the first
            // overload.
            this.AudioPlayers[12].audioSource.transform.position = position;
            this.AudioPlayers[12].audioSource.clip = clip;
            this.AudioPlayers[12].audioSource.mute = false;
            this.AudioPlayers[12].audioSource.Play();
            this.AudioPlayers[12].audioSource.panStereo = 0.0f;
            this.AudioPlayers[12].audioSource.spread = 0.0f;
            this.AudioPlayers[12].audioSource.reverbZoneMix = 0.0f;
            this.AudioPlayers[12].audioSource.time = 0.0f;
            this.AudioPlayers[12].audioSource.rolloffMode = AudioRolloffMode.Linear;
            this.AudioPlayers[12].audioSource.minDistance = 15f;
            this.AudioPlayers[12].audioSource.maxDistance = 30f;
        }

        /// <summary>
        /// Stops whatever the player is doing and starts the clip without touching the played list.
        /// </summary>
        public void PlayAudioClip_Exclusive(
          AudioClip clip,
          Vector3 position,
          bool loop = false)
        {
            if (clip == null || !this.soundEnabled)
                return;
            if (this.AudioPlayers[12].audioSource.isPlaying)
                this.AudioPlayers[12].audioSource.Stop();
            this.AudioPlayers[12].gameObject.SetActive(true);
            this.AudioPlayers[12].audioSource.loop = loop;
            this.AudioPlayers[12].audioSource.transform.position = position;
            this.AudioPlayers[12].audioSource.clip = clip;
            this.AudioPlayers[12].audioSource.mute = false;
            this.AudioPlayers[12].audioSource.Play();
            this.AudioPlayers[12].audioSource.panStereo = 0.0f;
            this.AudioPlayers[12].audioSource.spread = 0.0f;
            this.AudioPlayers[12].audioSource.reverbZoneMix = 0.0f;
            this.AudioPlayers[12].audioSource.time = 0.0f;
            this.AudioPlayers[12].audioSource.rolloffMode = AudioRolloffMode.Linear;
            this.AudioPlayers[12].audioSource.minDistance = 15f;
            this.AudioPlayers[12].audioSource.maxDistance = 30f;
        }

        public void RefreshVolumeConfiguration()
        {
            // Does nothing unless there are exactly 15 players and a proxy instance exists.
            if (this.AudioPlayers.Length != 15 || AIMAudioProxy.Instance == null)
                return;
            for (int index = 0; index < this.AudioPlayers.Length; ++index)
            {
                switch (this.AudioPlayers[index].AudioType)
                {
                    case "music":
                        // Example: Music 0.8 and mainVolume 0.5 give a source volume of 0.4.
                        this.AudioPlayers[index].audioSource.volume = AIMAudioProxy.Instance.volume.Music * this.mainVolume;
                        break;
                    case "sfx":
                        this.AudioPlayers[index].audioSource.volume = AIMAudioProxy.Instance.volume.Sfx * this.mainVolume;
                        break;
                    case "uisfx":
                        this.AudioPlayers[index].audioSource.volume = AIMAudioProxy.Instance.volume.UiSfx * this.mainVolume;
                        break;
                    default:
                        // Players with any other AudioType get full volume, unscaled by
                        // mainVolume.
                        this.AudioPlayers[index].audioSource.volume = 1f;
                        break;
                }
            }
        }

        public void StopAllTracks()
        {
            if (!this.soundEnabled)
                return;
            for (int index = 0; index < this.AudioPlayers.Length; ++index)
                this.AudioPlayers[index].audioSource.Stop();
        }

        /// <summary>
        /// Pass false to resume every player with UnPause instead of pausing it.
        /// </summary>
        public void PauseAllTracks(bool pause = true)
        {
            for (int index = 0; index < this.AudioPlayers.Length; ++index)
            {
                if (pause)
                    this.AudioPlayers[index].audioSource.Pause();
                else
                    this.AudioPlayers[index].audioSource.UnPause();
            }
        }
    }
}
