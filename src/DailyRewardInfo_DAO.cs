/*
 * Holds the saved state of one daily reward on top of the shared reward fields from
 * RewardsInfo_DAO: a first-time flag, day counters, a status, claim timestamps and a flag to skip
 * the time condition. Each property reads and writes its backing field directly, with no checks or
 * events. The backing fields are public and marked SerializeField, so callers can set them either
 * directly or through the properties.
 */
using System;
using UnityEngine;
/* Data class for daily reward */
[Serializable]
public class DailyRewardInfo_DAO : RewardsInfo_DAO
{
    /// <summary>
    /// Static, so one delegate is shared by every daily reward instance rather than stored with
    /// each one.
    /// </summary>
    [NonSerialized]
    public static Action OnDailyRewardStatusChange;

    [SerializeField]
    public bool _dailyFirstTime;
    [SerializeField]
    public int _day;
    [SerializeField]
    public bool _currentDailyReward;
    [SerializeField]
    public DailyRewardStatus _dailyRewardStatus;
    [SerializeField]
    public DateTime _lastClaimed;
    [SerializeField]
    public DateTime _claimedDate;
    [SerializeField]
    public bool _skipTimeCondition;
    [SerializeField]
    public int _currentDailyDay;

    /// <summary>
    /// startDaily and _dailyFirstTime are two names for the same stored value.
    /// </summary>
    public bool startDaily
    {
        get
        {
            return _dailyFirstTime;
        }
        set
        {
            _dailyFirstTime = value;
        }
    }

    public int day
    {
        get
        {
            return _day;
        }
        set
        {
            _day = value;
        }
    }

    public bool currentDailyReward
    {
        get
        {
            return _currentDailyReward;

        }
        set
        {
            _currentDailyReward = value;
        }
    }

    public DailyRewardStatus dailyRewardStatus
    {
        get
        {
            return _dailyRewardStatus;

        }
        set
        {
            _dailyRewardStatus = value;
        }
    }

    public DateTime claimedDate
    {
        get
        {
            return _claimedDate;
        }
        set
        {
            _claimedDate = value;
        }
    }

    public DateTime lastClaimed
    {
        get
        {
            return _lastClaimed;
        }
        set
        {
            _lastClaimed = value;
        }
    }

    public bool skipTimeCondition
    {
        get
        {
            return _skipTimeCondition;
        }
        set
        {
            _skipTimeCondition = value;
        }
    }

    public int currentDailyDay
    {
        get
        {
            return _currentDailyDay;
        }
        set
        {
            _currentDailyDay = value;
        }
    }
}
