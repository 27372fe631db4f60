/*
 * Music zones; none is value 0, so a default entry names no zone.
 */
namespace Audio.ManagerAudio
{
	public enum MUSIC_ZONE
	{
		none,
		Menu,
		Gameplay
	}
}
