using System;

/// <summary>
/// Serializable, but its private arrays have no SerializeField, so Unity does not save them.
/// </summary>
[Serializable]
public class RemoteQuery
{
    private MainmenuScrollIF[] mainmenuScrollIF;
    private MainmenuScrollItem[] mainmenuScrollitems;

    private void SetupMainmenuScrollItems() { }

    public MainmenuScrollItem GetMainmenuScrollItemById(MainmenuScrollElementItem item) { return default; }
}
