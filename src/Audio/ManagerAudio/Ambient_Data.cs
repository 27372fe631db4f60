/*
 * Serializable entry pairing an ambient zone with its array of clips.
 */
using System;
using UnityEngine;

namespace Audio.ManagerAudio
{
	[Serializable]
	public class Ambient_Data
	{
		public AMBIENT_ZONE ambient_Zone;

		public AudioClip[] soundsArray;
	}
}
