/// <summary>
/// Counts the D-pad moves that the event system still has to take; a screen that finds any
/// starts in D-pad navigation.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
	public int EventSystemHasToUpdate;
}
