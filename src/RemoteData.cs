/// <summary>
/// Serializable container pairing one remote parameter set with an array of main-menu scroll
/// entries.
/// </summary>
[System.Serializable]
public class RemoteData
{
    public RemoteParamsIF remoteParams;
    public MainmenuScrollIF[] mainmenu_scroll;
}
