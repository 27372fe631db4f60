/// <summary>
/// The pop-up's monetization type, apart so that NavPopUp builds without the pop-up data.
/// </summary>
public abstract partial class NavPopUp
{
    /// <summary>
    /// The monetization pop-up this panel is (ManagerPopups finds it by this); none for the others.
    /// </summary>
    public global::PopupsQuery.PopupType popupType = global::PopupsQuery.PopupType.none;
}
