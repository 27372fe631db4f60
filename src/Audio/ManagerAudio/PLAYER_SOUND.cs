/*
 * Serializable entry pairing a player sound type with one clip.
 */
using System;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Serializable]
	public class PLAYER_SOUND
	{
		public PLAYER_SOUND_TYPE sound_Type;

		public AudioClip clip;
	}
}
