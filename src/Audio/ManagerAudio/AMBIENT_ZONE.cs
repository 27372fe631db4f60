/*
 * Ambient sound zones; none is value 0, the default.
 */
namespace Audio.ManagerAudio
{
	public enum AMBIENT_ZONE
	{
		none,
		Menu,
		Gameplay,
		Example1
	}
}
