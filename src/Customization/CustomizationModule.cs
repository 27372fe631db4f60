namespace Customization
{
    /// <summary>
    /// Values follow declaration order, so BODY_COLOR is value 0. None is no tab.
    /// </summary>
    public enum CustomizationModule
    {
        BODY_COLOR,
        WHEEL,
        WHEEL_COLOR,
        SKIN,
        None
    }
}
