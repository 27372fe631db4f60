using System;
using UnityEngine;
/*
 * Base Rewards info DAO will contains the data that is common in all the rewards info DAOs
 */
[Serializable]
public class RewardsInfo_DAO:DAO
{
    /// <summary>
    /// The static event is marked NonSerialized so subscribers are never written into the save
    /// data.
    /// </summary>
    [NonSerialized]
    public static Action<RewardType> RewardReadyToClaim;
    public int rewardID;
    public RewardType rewardType;

    /// <summary>
    /// The setter writes only when the value changes, so assigning the same value does nothing and
    /// raises no event.
    /// </summary>
    public bool readyToClaim { 
        get{
            return _readyToClaim;
        }
        set{
            if(_readyToClaim != value){
                _readyToClaim = value;
                if (value && RewardReadyToClaim != null)
                    RewardReadyToClaim(rewardType);
            }
        }
    }

    bool _readyToClaim;
}
