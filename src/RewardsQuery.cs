using System;
using UnityEngine;


/// <summary>
/// Serializable so rewardsInfo is saved by Unity with the settings.
/// </summary>
[Serializable]
public class RewardsQuery
{
    private MissionsIF[] retention_reward;
    private Daily_RewardIF[] daily_rewards;
    [SerializeField]
    public RewardsInfo[] rewardsInfo;

    /// <summary>
    /// One overload builds mission rewards and the other builds daily rewards.
    /// </summary>
    private RewardsInfo CreateRewardInfo(RewardType rewardType, MissionsIF missionIF) { return default; }

    private RewardsInfo CreateRewardInfo(Daily_RewardIF daily_rewardIF) { return default; }

    public RewardsInfo[] GetRewardInfo() { return null; }

    public int[] GetIDs_Int() { return null; }
}
