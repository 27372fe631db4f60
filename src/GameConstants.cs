using UnityEngine;

/// <summary>
/// The game's fixed links: the privacy policy and the terms of use (Resources/GameConstants.json).
/// </summary>
public static class GameConstants
{
    [System.Serializable]
    class Links
    {
        public string PATH_URL_POLICY;
        public string PATH_URL_TERM;
    }

    static readonly Links links = JsonUtility.FromJson<Links>(Resources.Load<TextAsset>(nameof(GameConstants)).text);

    public static string PATH_URL_POLICY => links.PATH_URL_POLICY;

    public static string PATH_URL_TERM => links.PATH_URL_TERM;
}
