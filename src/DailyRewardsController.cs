/*
 * Daily reward data types: reward kinds, one reward option, claim states, and a group of UI Text
 * fields for showing debug values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

#region Original enumerates

public enum DailyReward_OptionType
{
    None = 0, Currency = 1, Car = 2
}

[Serializable]
public class DaylyReward_Option
{
    public DailyReward_OptionType type;
    public int currency;
    public CarID carID;
}

[Serializable]
public enum DailyRewardStatus
{
    Blocked = 0,
    MustReset = 1,
    /// <summary>
    /// Value 2 is skipped, and READY_TO_GET_REWARD and CLAIMED share 3 and 4, so converting 3 to a
    /// string may yield either name.
    /// </summary>
    ReadyToClaim = 3,
    AlreadyClaimed = 4,
    READY_TO_GET_REWARD = ReadyToClaim,
    CLAIMED = AlreadyClaimed
}

[Serializable]
public class DailyRewardInfo_Debug
{
    public Text Day;
    public Text FirsTime;
    public Text CurrentDaily;
    public Text Status;
    public Text LastClaim;
    public Text ClaimedDate;
    public Text SkipTime;
}
#endregion
