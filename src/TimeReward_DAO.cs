using System;
using UnityEngine;
/*
 * Data class for time rewards. Will contain the data that is specific to time rewards.
 */
[Serializable]
public class TimeReward_DAO:RewardsInfo_DAO
{
    /// <summary>
    /// The private field carries SerializeField so Unity serialization keeps it even though it is
    /// not public.
    /// </summary>
    [SerializeField]
    float _timeLeft;

    public float timeLeft
    {
        get
        {
            return this._timeLeft;
        }
        set
        {
            if (this._timeLeft != value)
            {
                this._timeLeft = value;
            }
        }
    }
}
