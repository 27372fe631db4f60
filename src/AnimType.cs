/// <summary>
/// Animation kinds a step can apply; MaterialFloat is pinned to 20.
/// </summary>
public enum AnimType {
    None,
    Move,
    Rotate,
    Scale,
    Fade,
    Color,
    Fill,
    Width,
    Height,
    MaterialFloat = 20
}
