/// <summary>
/// Pop-up that adds no members of its own to NavPopUp.
/// </summary>
public class UIExitPopUp : NavPopUp {
}
