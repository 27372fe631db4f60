using System.Collections.Generic;
using UnityEngine;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// Pairs a source with a clip; both may be unassigned. played lists the clips sent to it, AudioType
	/// ("music", "sfx", "uisfx") the volume it follows.
	/// </summary>
	[System.Serializable]
	public class AudioPlayer : MonoBehaviour
	{
		public AudioSource audioSource;

		public List<AudioClip> played = new List<AudioClip>();

		public string AudioType;

		public AudioClip clip;
	}
}
