/*
 * Builds the reward table from the economy data: one DailyRewardInfo per daily_reward row,
 * followed by one RewardsInfo per retention_reward row whose type is parsed from reward_type. Each
 * daily row carries a day and two options, and each option is decoded from a type and value string
 * pair. The table is exposed as a public array and as a list of reward ids.
 */
using System;
using System.Linq;
using UnityEngine;


[Serializable]
public class RewardsQuery
{
    private MissionsIF[] retention_reward;
    private Daily_RewardIF[] daily_rewards;
    [SerializeField]
    public RewardsInfo[] rewardsInfo;

    public RewardsQuery(EconomyData economy)
    {
        retention_reward = economy.retention_reward;
        daily_rewards = economy.daily_reward;
        // Daily entries come first, then retention entries, each in table order, so the index of a
        // retention entry depends on the length of the daily table.
        rewardsInfo = daily_rewards.Select(CreateRewardInfo)
            .Concat(retention_reward.Select(row => CreateRewardInfo((RewardType)Enum.Parse(typeof(RewardType), row.reward_type), row)))
            .ToArray();
    }

    private RewardsInfo CreateRewardInfo(RewardType rewardType, MissionsIF missionIF)
    {
        // The save id, condition value and reward amount are copied straight from the mission row.
        return new RewardsInfo { rewardType = rewardType, rewardID = missionIF.save_reward_id, condition = missionIF.condition_value, reward = missionIF.reward };
    }

    /// <summary>
    /// A daily option comes as a type and a value: "currency" and an amount, "car" and a car id.
    /// </summary>
    private RewardsInfo CreateRewardInfo(Daily_RewardIF daily_rewardIF)
    {
        return new DailyRewardInfo
        {
            rewardType = RewardType.daily,
            rewardID = daily_rewardIF.save_reward_id,
            day = daily_rewardIF.day,
            option1 = CreateOption(daily_rewardIF.reward_type_1, daily_rewardIF.reward_value_1),
            option2 = CreateOption(daily_rewardIF.reward_type_2, daily_rewardIF.reward_value_2)
        };
    }

    private static DaylyReward_Option CreateOption(string type, string value)
    {
        if (type == "car")
            return new DaylyReward_Option { type = DailyReward_OptionType.Car, carID = (CarID)Enum.Parse(typeof(CarID), value) };
        // int.Parse throws when the value is not a number.
        if (type == "currency")
            return new DaylyReward_Option { type = DailyReward_OptionType.Currency, currency = int.Parse(value), carID = CarID.none };
        // Any other type gives an option whose type and currency keep their defaults, with carID
        // set to none.
        return new DaylyReward_Option { carID = CarID.none };
    }

    public RewardsInfo[] GetRewardInfo() { return rewardsInfo; }

    /// <summary>
    /// Ids are returned in table order, and duplicates are kept.
    /// </summary>
    public int[] GetIDs_Int() { return rewardsInfo.Select(info => info.rewardID).ToArray(); }
}
