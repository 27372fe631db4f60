/// <summary>
/// Screen whose ConfigureTopBars does nothing, so ConfigureScreen passes topBars on unchanged.
/// </summary>
public class UIGameModesScreen : NavScreen {
	public override void ConfigureTopBars() {
	}
}
