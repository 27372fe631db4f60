/*
 * A serializable entry pairing a game mode button name with its sort order and the meters needed
 * to unlock it.
 */
using UnityEngine;

[System.Serializable]
public class GameModesConfigIF
{
    public string game_mode_button;
    public int order;
    public int meters_to_unlock;
}
