/// <summary>
/// The game's physics layers by number, as the project's layer settings name them.
/// </summary>
public enum UnityLayer
{
    Player = 8,
    Traffic = 9
}
