using System;
using UnityEngine;
/* 
 * Data class for distance reward. It will contain data that is specific to distance rewards.
 */

[Serializable]
public class DistanceRewardInfo_DAO:RewardsInfo_DAO
{
    /// <summary>
    /// The backing field carries SerializeField so Unity saves it while the property stays the
    /// public way to change it.
    /// </summary>
    [SerializeField]
    float _distanceLeft;

    public float distanceLeft { 
        get
        {
            return this._distanceLeft;
        }
        set
        {
            if (this._distanceLeft != value)
            {
                this._distanceLeft = value;
            }
        }
    }
}
