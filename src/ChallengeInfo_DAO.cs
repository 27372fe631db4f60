using System;

[Serializable]
public class ChallengeInfo_DAO : DAO
{
	public ChallengeID challengeID;

	/// <summary>
	/// This field is public, so it can be written directly without going through the completed
	/// property.
	/// </summary>
	public bool _completed;

	private float _score;

	public bool completed
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public float score
	{
		get
		{
			return 0f;
		}
		set
		{
		}
	}
}
