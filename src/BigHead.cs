/// <summary>
/// The play mode of the current run; it also gives the player back the car's controls.
/// </summary>
public class BigHead : Singleton<BigHead>
{
	public PlayModes playMode;

	public void OnControlsUnlockEvent()
	{
		AIM_CarInput carInput = ActionPhaseLogic.activeInstance.currentCarInput;
		if (carInput)
		{
			carInput.enabled = true;
		}
	}
}

public enum PlayModes
{
	Normal,
	TransporterNormal,
	TransporterHard,
	TransporterChallenge,
	TransporterBonus,
	TransporterDaily,
	TransporterSpecial,
	TransporterSpecialBonus
}
