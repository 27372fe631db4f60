using System;

/// <summary>
/// Per-mode config that pairs a game mode with its order and unlock distance.
/// </summary>
[Serializable]
public class GameModesQuery
{
    /// <summary>
    /// Serializable so Unity can serialize these entries inside arrays.
    /// </summary>
    [Serializable]
    public class GameModesConfig
    {
        public GameMode gameMode;
        public int order;
        /// <summary>
        /// Distance in meters needed before this mode unlocks.
        /// </summary>
        public int metersToUnlock;
    }

    /// <summary>
    /// Private and without SerializeField, so Unity does not save this array.
    /// </summary>
    private GameModesConfig[] gameModesOrder;

    public int GetGameModePosition(GameMode gameMode) { return default; }

    public int GetGameModeMetersToUnlock(GameMode gameMode) { return default; }
}
