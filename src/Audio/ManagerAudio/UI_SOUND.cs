using System;
using UnityEngine;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// Serializable entry mapping a UI sound type to its clips, one of which plays at random.
	/// </summary>
	[Serializable]
	public class UI_SOUND
	{
		public UI_SOUND_TYPE sound_Type;

		public AudioClip[] soundsArray;
	}
}
