/*
 * Holds one challenge's completion flag and best score, tagged with its challenge id, as a
 * serializable record.
 */
using System;

[Serializable]
public class ChallengeInfo_DAO : DAO
{
	public ChallengeID challengeID;

	public bool _completed;

	private float _score;

	public bool completed
	{
		get
		{
			return this._completed;
		}
		set
		{
			this._completed = value;
		}
	}

	public float score
	{
		get
		{
			return this._score;
		}
		set
		{
			this._score = value;
		}
	}
}
