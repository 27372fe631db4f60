/*
 * Serializable entry pairing a music zone with its array of clips.
 */
using System;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Serializable]
	public class Music_Data
	{
		public MUSIC_ZONE music_Zone;

		public AudioClip[] soundsArray;
	}
}
