/// <summary>
/// The state of the game's UI that the car unlocks read: whether a challenge win screen is up.
/// </summary>
public class WELDALOR_UIController : Singleton<WELDALOR_UIController>
{
	public bool winChallengeActive;
}
