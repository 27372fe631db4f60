using System;
using UnityEngine;

/// <summary>
/// Daily reward for one day, with two options and the price currently in effect.
/// </summary>
[Serializable]
public class DailyRewardInfo : RewardsInfo
{
    public int day;
    public DaylyReward_Option currentRewardPrice;
    public DaylyReward_Option option1;
    public DaylyReward_Option option2;

    private bool checkCondition;

    public override void GetSavedGame() { }

    public void InitializeCurrentRewardPrice() { }

    public DailyRewardStatus CheckDailyReward() { return default(DailyRewardStatus); }

    /// <summary>
    /// Status check variant that takes the last claim time as a parameter.
    /// </summary>
    public DailyRewardStatus CheckDailyReward_PlayerPref(DateTime _lastClaim) { return default(DailyRewardStatus); }

    /// <summary>
    /// Passing true claims the doubled reward.
    /// </summary>
    public override void Claim(bool doubleReward = false) { }

    public bool CanBeClaimed() { return false; }

    public void ResetDailyReward() { }

    /// <summary>
    /// Passing true skips the time condition.
    /// </summary>
    public void SetAsUnlockable(bool skipTimeCondition = false) { }

    private void LoadUnity4SavedData(ref DailyRewardsInfo_Persistent _data_Persistent) { }

    private void SetDirty_LoadFromUnity4() { }

    private DateTime GetTimeFromInternet() { return default(DateTime); }
}
