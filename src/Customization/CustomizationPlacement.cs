/*
 * Customization placements; physical_garage is value 0, the default.
 */
namespace Customization
{
    public enum CustomizationPlacement
    {
        physical_garage,
        garage,
        car_unlocked
    }
}
