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

    [NonSerialized]
    private DailyRewardsInfo_Persistent data_Persistent;

    public DailyRewardInfo_DAO DAO
    {
        get { return data_Persistent.DAO; }
    }

    public bool IsCar
    {
        get { return currentRewardPrice.type == DailyReward_OptionType.Car; }
    }

    /// <summary>
    /// Reads the day's record; the first day of a calendar never started can be claimed at once.
    /// </summary>
    public override void GetSavedGame()
    {
        data_Persistent = new DailyRewardsInfo_Persistent(rewardID);
        LoadUnity4SavedData(ref data_Persistent);
        rewardsInfo_DAO = DAO;
        DAO.rewardID = rewardID;
        DAO.rewardType = RewardType.daily;
        DAO.day = day;
        if (day == 0 && !DAO.startDaily)
        {
            DAO.startDaily = true;
            SetAsUnlockable(true);
        }
        InitializeCurrentRewardPrice();
    }

    /// <summary>
    /// The first option, or the second when the first is a car the player already owns.
    /// </summary>
    public void InitializeCurrentRewardPrice()
    {
        currentRewardPrice = option1.type == DailyReward_OptionType.Car && ManagerDAO.Instance.GetCarInfo_Data(option1.carID).owned ? option2 : option1;
    }

    public DailyRewardStatus CheckDailyReward()
    {
        if (DAO.dailyRewardStatus != DailyRewardStatus.AlreadyClaimed)
            DAO.dailyRewardStatus = DAO.currentDailyReward ? CheckDailyReward_PlayerPref(DAO.lastClaimed) : DailyRewardStatus.Blocked;
        return DAO.dailyRewardStatus;
    }

    /// <summary>
    /// Status check variant that takes the last claim time as a parameter.
    /// </summary>
    public DailyRewardStatus CheckDailyReward_PlayerPref(DateTime _lastClaim)
    {
        if (DAO.skipTimeCondition)
            return DailyRewardStatus.ReadyToClaim;
        DateTime now = GetTimeFromInternet();
        checkCondition = now != default(DateTime);
        if (!checkCondition)
            return DailyRewardStatus.Blocked;
        int days = (now.Date - _lastClaim.Date).Days;
        return days < 1 ? DailyRewardStatus.Blocked : days == 1 ? DailyRewardStatus.ReadyToClaim : DailyRewardStatus.MustReset;
    }

    /// <summary>
    /// Passing true claims the doubled reward.
    /// </summary>
    public override void Claim(bool doubleReward = false)
    {
        if (!CanBeClaimed())
            return;
        InitializeCurrentRewardPrice();
        if (IsCar)
        {
            CarInfo car = ManagerCarInfo.Instance.GetCarInfoByCarID(currentRewardPrice.carID);
            car.carPersistentData.SetReadyToClaim(true, CarInfo_DAO.UnlockReason.DailyReward);
            car.UnlockCar();
        }
        else
        {
            ManagerDAO.Instance.PlayerInfo.totalCurrency += doubleReward ? currentRewardPrice.currency * 2 : currentRewardPrice.currency;
            ManagerDAO.Instance.SavePlayerInfo();
        }
        DAO.dailyRewardStatus = DailyRewardStatus.AlreadyClaimed;
        DAO.claimedDate = GetTimeFromInternet();
        DAO.currentDailyReward = false;
        DAO.skipTimeCondition = false;
        SetDirty_LoadFromUnity4();
    }

    public bool CanBeClaimed() { return CheckDailyReward() == DailyRewardStatus.ReadyToClaim; }

    public void ResetDailyReward()
    {
        DAO.dailyRewardStatus = DailyRewardStatus.Blocked;
        DAO.currentDailyReward = false;
        DAO.skipTimeCondition = false;
        DAO.claimedDate = default(DateTime);
        DAO.lastClaimed = default(DateTime);
        SetDirty_LoadFromUnity4();
    }

    /// <summary>
    /// Makes this day the next to claim, counting from now. Passing true skips the time condition.
    /// </summary>
    public void SetAsUnlockable(bool skipTimeCondition = false)
    {
        DAO.currentDailyReward = true;
        DAO.skipTimeCondition = skipTimeCondition;
        DAO.lastClaimed = GetTimeFromInternet();
        DAO.currentDailyDay = day;
        CheckDailyReward();
        SetDirty_LoadFromUnity4();
    }

    /// <summary>
    /// Reads the saved record; with none, the new record is written.
    /// </summary>
    private void LoadUnity4SavedData(ref DailyRewardsInfo_Persistent _data_Persistent)
    {
        if (!_data_Persistent.GetDataFromFile())
            SetDirty_LoadFromUnity4();
    }

    /// <summary>
    /// Writes the record and tells the listeners that the day's status may have changed.
    /// </summary>
    private void SetDirty_LoadFromUnity4()
    {
        data_Persistent.SetDataToFileAndCloud();
        if (DailyRewardInfo_DAO.OnDailyRewardStatusChange != null)
            DailyRewardInfo_DAO.OnDailyRewardStatusChange();
    }

    /// <summary>
    /// The game clock, which the internet time sets; unset (default) while it has no time.
    /// </summary>
    private DateTime GetTimeFromInternet() { return TimeManager.Instance.currentDateTime; }
}
