// Stand-in for the Unity engine (UnityEngine): audio. Nothing is heard: sources hold their settings and
// whether they play (from Play or PlayOneShot until Stop or Pause; clip lengths are not timed), mixers hold their
// parameters and groups.
namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1 }

    public sealed class AudioClip : Object
    {
        // Seconds; a blank placeholder takes it from its Resources file (Resources/<path>.json), if it has one.
        [SerializeField] float length_seconds;
        public float length { get { return length_seconds; } internal set { length_seconds = value; } }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing, paused, oneShot;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float time { get; set; }
        public float panStereo { get; set; }
        public float spread { get; set; }
        public float reverbZoneMix { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;

        public bool isPlaying { get { return (playing && clip != null || oneShot) && !paused && isActiveAndEnabled; } }

        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            playing = true;
            paused = false;
        }
        public void Stop() { playing = paused = oneShot = false; time = 0f; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null && isActiveAndEnabled) oneShot = true; }

        // As in Unity: a temporary "One shot audio" object plays the clip and is destroyed after its length.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Destroy(go, clip.length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
        }

        void OnDisable() { playing = paused = oneShot = false; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly System.Collections.Generic.Dictionary<string, float> parameters = new System.Collections.Generic.Dictionary<string, float>();

        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
        // A parameter the game never set is unknown here, so it is reported missing.
        public bool GetFloat(string name, out float value) { return parameters.TryGetValue(name, out value); }

        // The groups come with the mixer's asset, which is missing here: a blank mixer holds a group for each path
        // asked for, named after its last part.
        readonly System.Collections.Generic.Dictionary<string, AudioMixerGroup> groups = new System.Collections.Generic.Dictionary<string, AudioMixerGroup>();
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            if (!groups.TryGetValue(subPath, out AudioMixerGroup group))
                groups[subPath] = group = new AudioMixerGroup { name = subPath.Substring(subPath.LastIndexOf('/') + 1), audioMixer = this };
            return new[] { group };
        }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }
}
