/*
 * Builds a table of display order and meters-to-unlock for each game mode from the economy data's
 * game_modes_order rows, and answers lookups by mode. Load reads a TextAsset named GameModesQuery
 * from Resources, parses it as EconomyData JSON and passes it to the constructor.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class GameModesQuery
{
    [Serializable]
    public class GameModesConfig
    {
        public GameMode gameMode;
        public int order;
        public int metersToUnlock;
    }

    private GameModesConfig[] gameModesOrder;

    public GameModesQuery(EconomyData economy)
    {
        // Enum.Parse is case-sensitive and throws if a game_mode_button names no GameMode member,
        // so one bad row stops construction.
        gameModesOrder = economy.game_modes_order.Select(row => new GameModesConfig { gameMode = (GameMode)Enum.Parse(typeof(GameMode), row.game_mode_button), order = row.order, metersToUnlock = row.meters_to_unlock }).ToArray();
    }

    /// <summary>
    /// The table as the game ships it (Resources/GameModesQuery.json).
    /// </summary>
    public static GameModesQuery Load()
    {
        return new GameModesQuery(JsonUtility.FromJson<EconomyData>(Resources.Load<TextAsset>(nameof(GameModesQuery)).text));
    }

    /// <summary>
    /// A mode with no row makes Array.Find return null, so reading order throws; the meters lookup
    /// below behaves the same way.
    /// </summary>
    public int GetGameModePosition(GameMode gameMode) { return Array.Find(gameModesOrder, config => config.gameMode == gameMode).order; }

    public int GetGameModeMetersToUnlock(GameMode gameMode) { return Array.Find(gameModesOrder, config => config.gameMode == gameMode).metersToUnlock; }
}
