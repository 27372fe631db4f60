/*
 * A serializable container holding separate Android and iOS arrays of remote ad parameters, plus
 * main menu scroll entries.
 */
using UnityEngine;

[System.Serializable]
public class InputFileConfigData
{
    public RemoteParamsIF[] remote_ads_android;
    public RemoteParamsIF[] remote_ads_ios;
    public MainmenuScrollIF[] mainmenu_scroll;
}
