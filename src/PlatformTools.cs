using UnityEngine;

public static class PlatformTools
{
    /// <summary>
    /// The game's page in the store.
    /// </summary>
    public static string RateAppUrl => "market://details?id=" + Application.identifier;
}
