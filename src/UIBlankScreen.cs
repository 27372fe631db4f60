/// <summary>
/// Navigation screen whose top-bar setup override does nothing.
/// </summary>
public class UIBlankScreen : NavScreen
{
    public override void ConfigureTopBars()
    {

    }
}
