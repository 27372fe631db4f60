/// <summary>
/// Zone values are distinct powers of two, so several can be combined bitwise.
/// </summary>
public enum Zone
{
    None = 0,
    Forest = 1,
    Desert = 2,
    Mountain = 4,
    Garage = 8
}
