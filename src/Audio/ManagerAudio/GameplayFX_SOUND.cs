using System;
using UnityEngine;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// One_At_A_Time defaults to false when left unset.
	/// </summary>
	[Serializable]
	public class GameplayFX_SOUND
	{
		public GAMEPLAY_FX_SOUND_TYPE sound_Type;

		public AudioClip clip;

		public bool One_At_A_Time;
	}
}
