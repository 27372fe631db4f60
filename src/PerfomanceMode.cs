/// <summary>
/// Performance mode states; None is the enum's zero default.
/// </summary>
public enum PerfomanceMode
{
	None = 0,
	Manual = 1,
	Automatic = 2,
	Automatic_Final = 3,
}
