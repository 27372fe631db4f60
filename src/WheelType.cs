/// <summary>
/// Wheel categories SUV, TURISM and ANY; SUV is value 0.
/// </summary>
public enum WheelType
{
    SUV,
    TURISM,
    ANY
}
