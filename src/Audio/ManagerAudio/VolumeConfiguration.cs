using System;

namespace Audio.ManagerAudio
{
	/// <summary>
	/// Serializable group of five independent volume floats that default to 0. The player's settings
	/// name three: Music, UiSfx, and Sfx for the ambient, gameplay and car groups.
	/// </summary>
	[Serializable]
	public class VolumeConfiguration
	{
		public VolumeConfiguration()
		{
		}

		public VolumeConfiguration(float volume)
		{
			Music = UiSfx = Sfx = volume;
		}

		public float Music { get { return Music_Volume; } set { Music_Volume = value; } }

		public float UiSfx { get { return UI_FX_Volume; } set { UI_FX_Volume = value; } }

		public float Sfx { get { return Gameplay_FX_Volume; } set { Ambient_FX_Volume = Gameplay_FX_Volume = Player_Car_FX_Volume = value; } }

		public bool Vibrations, MusicOn, SfxOn, UiSfxOn;

		public float Music_Volume;

		public float UI_FX_Volume;

		public float Ambient_FX_Volume;

		public float Gameplay_FX_Volume;

		public float Player_Car_FX_Volume;
	}
}
