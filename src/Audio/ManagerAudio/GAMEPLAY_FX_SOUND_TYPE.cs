/*
 * Gameplay effect sound types; None is value 0, the default.
 */
namespace Audio.ManagerAudio
{
	public enum GAMEPLAY_FX_SOUND_TYPE
	{
		None,
		GameplayFX_Flash,
		GameplayFX_Blueprint_obtain,
		GameplayFX_Sound_Workshop_Door,
		GameplayFX_Challenge_checkpoint,
		ObjectiveRadar
	}
}
