/// <summary>
/// The banner's fixed size: BannerNative loads a 320x50 banner at the bottom.
/// </summary>
public static class BannerService
{
    public const int BANNER_BASE_HEIGHT = 50;
}
