/// <summary>
/// Tuning values of a run: the seconds a transporter delivery has after each pickup.
/// </summary>
public class TheBigDebugManager : Singleton<TheBigDebugManager>
{
	public float challengeTime = 90f;

	public float ChallengeTime()
	{
		return challengeTime;
	}
}
