using UnityEngine;

namespace Personalization
{
    /// <summary>
    /// The folder the player's personalization files (skin previews) are kept under.
    /// </summary>
    public static class PersonalizationPath
    {
        public static string GetPersonalizationPath()
        {
            return Application.persistentDataPath + "/Personalization/";
        }
    }
}
