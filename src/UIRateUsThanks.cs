/// <summary>
/// The thanks shown after the player rated the game; its text is the scene's.
/// </summary>
public class UIRateUsThanks : NavPopUp
{
}
