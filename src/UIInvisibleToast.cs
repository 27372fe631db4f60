/// <summary>
/// Navigation toast with no content and no show or hide behaviour.
/// </summary>
public class UIInvisibleToast : NavToast
{
    protected override void OnScreenShowed()
    {
    }

    protected override void OnScreenHidden()
    {
    }
}
