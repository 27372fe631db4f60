/*
 * Audio groups, with MASTER first at value 0 and GUI last.
 */
namespace Audio.ManagerAudio
{
	public enum AudioGroup
	{
		MASTER,
		MUSIC,
		FX,
		CAR_FX,
		GAMEPLAY_FX,
		GUI
	}
}
