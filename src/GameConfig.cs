/// <summary>
/// Gameplay tuning values (Resources/GameConfig).
/// </summary>
public class GameConfig : ScriptableObjectSingleton<GameConfig>
{
	/// <summary>
	/// Impact speed (m/s) above which a collision moves the dust and sparks to the contact.
	/// </summary>
	public float thresholdParticlesCarVelocity;
}
