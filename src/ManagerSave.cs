/// <summary>
/// Flags of the save loading: a reader of saved records sets them when it starts a load.
/// </summary>
public static class ManagerSave
{
	public static bool firstLoad1;
	public static bool firstLoad2;
	public static bool firstLoad3;
	public static bool firstLoad4;
}
