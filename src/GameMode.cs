/// <summary>
/// Four game modes numbered 0 to 3 by default. Free, being 0, is the value of any uninitialized
/// field.
/// </summary>
public enum GameMode
{
    Free,
    Checkpoint,
    Traffic,
    Series
}
