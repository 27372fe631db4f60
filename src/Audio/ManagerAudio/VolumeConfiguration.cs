using System;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// Serializable group of five independent volume floats that default to 0.
	/// </summary>
	[Serializable]
	public class VolumeConfiguration
	{
		public float Music_Volume;

		public float UI_FX_Volume;

		public float Ambient_FX_Volume;

		public float Gameplay_FX_Volume;

		public float Player_Car_FX_Volume;
	}
}
