/*
 * Customization items; skin is value 0, the default.
 */
namespace Customization
{
    public enum CustomizationItem
    {
        skin,
        body,
        tire_type,
        tire_color
    }
}
