/*
 * Serializable entry tying a gameplay effect type to its clips, a mixer group and a flag for
 * playing one at a time.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

namespace Audio.ManagerAudio
{
	[Serializable]
	public class GameplayFX_SOUND
	{
		public GAMEPLAY_FX_SOUND_TYPE sound_Type;

		public AudioClip[] soundsArray;

		public AudioMixerGroup mixerGroup;

		public bool One_At_A_Time;
	}
}
