/// <summary>
/// Wheel identifiers WHEEL_000 through WHEEL_016: seventeen members, valued 0 to 16 in order.
/// </summary>
public enum WheelID
{
    WHEEL_000,
    WHEEL_001,
    WHEEL_002,
    WHEEL_003,
    WHEEL_004,
    WHEEL_005,
    WHEEL_006,
    WHEEL_007,
    WHEEL_008,
    WHEEL_009,
    WHEEL_010,
    WHEEL_011,
    WHEEL_012,
    WHEEL_013,
    WHEEL_014,
    WHEEL_015,
    WHEEL_016
}
