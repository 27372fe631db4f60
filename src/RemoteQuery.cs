/*
 * Reads the main-menu scroll rows from the remote config manager, converts each into a
 * MainmenuScrollItem with its position and visibility, and answers lookups by scroll element.
 */
using System;

[Serializable]
public class RemoteQuery
{
    private MainmenuScrollIF[] mainmenuScrollIF;
    private MainmenuScrollItem[] mainmenuScrollitems;

    /// <summary>
    /// The items of the main menu's scroll, from the rows the remote config read.
    /// </summary>
    private void SetupMainmenuScrollItems()
    {
        mainmenuScrollIF = ManagerResourcesRemoteConfig.Instance.remoteData.mainmenu_scroll;
        mainmenuScrollitems = Array.ConvertAll(mainmenuScrollIF, row => new MainmenuScrollItem { item = (MainmenuScrollElementItem)Enum.Parse(typeof(MainmenuScrollElementItem), row.item), position = row.position, visible = row.visible });
    }

    public MainmenuScrollItem GetMainmenuScrollItemById(MainmenuScrollElementItem item)
    {
        // The items are rebuilt from remote data on every lookup, so each call sees the current
        // rows; an unknown item name makes Enum.Parse throw.
        SetupMainmenuScrollItems();
        return Array.Find(mainmenuScrollitems, scrollItem => scrollItem.item == item);
    }
}
