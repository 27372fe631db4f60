/// <summary>
/// Tag names the game compares colliders against.
/// </summary>
public static class Tags
{
	public const string PLAYER = "Player";

	public const string concreteRamp = "ConcreteRamp";
}
