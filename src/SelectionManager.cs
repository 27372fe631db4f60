/// <summary>
/// What the last menu chose: whether a selection was made and whether it was made with a D-pad.
/// </summary>
public class SelectionManager : Singleton<SelectionManager>
{
	public bool madeCurrentSelection;
	public bool isNavigatingWithDpad;
}
