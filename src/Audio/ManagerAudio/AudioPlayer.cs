using UnityEngine;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// Pairs a source with a clip; both may be unassigned.
	/// </summary>
	[System.Serializable]
	public class AudioPlayer
	{
		public AudioSource audiosource;

		public AudioClip clip;
	}
}
