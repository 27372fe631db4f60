/*
 * Player sound types; none is the only member, at value 0.
 */
namespace Audio.ManagerAudio
{
	public enum PLAYER_SOUND_TYPE
	{
		none
	}
}
