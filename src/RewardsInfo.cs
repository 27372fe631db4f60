using System;
using UnityEngine;

/// <summary>
/// One reward of the reward tables (RewardsQuery) with its saved record. A time reward counts its
/// condition down in seconds of the game clock, a distance reward in meters of the player record;
/// at zero it is ready to claim, and a claim gives its currency and starts the count again.
/// DailyRewardInfo overrides both steps for the daily calendar.
/// </summary>
[Serializable]
public class RewardsInfo
{
    public RewardType rewardType;
    public int rewardID;
    public int condition;
    public int reward;

    [NonSerialized]
    public RewardsInfo_DAO rewardsInfo_DAO;

    private Data_Persistent persistent;
    private float lastMeters;

    public virtual void GetSavedGame()
    {
        if (rewardType == RewardType.time)
        {
            TimeRewardsInfo_Persistent time = new TimeRewardsInfo_Persistent();
            time.Init(rewardID);
            if (!time.GetDataFromFile())
                time.DAO = new TimeReward_DAO { timeLeft = condition };
            rewardsInfo_DAO = time.DAO;
            persistent = time;
            TimeManager.OnElapsedTime += OnElapsedTime;
        }
        else
        {
            DistanceRewardsInfo_Persistent distance = new DistanceRewardsInfo_Persistent();
            distance.Init(rewardID);
            if (!distance.GetDataFromFile())
                distance.DAO = new DistanceRewardInfo_DAO { distanceLeft = condition };
            rewardsInfo_DAO = distance.DAO;
            persistent = distance;
            lastMeters = ManagerDAO.Instance.PlayerInfo.totalMetersDriven;
            ManagerDAO.Instance.PlayerInfo.TotalDistanceChanged += OnDistanceChanged;
        }
        rewardsInfo_DAO.rewardID = rewardID;
        rewardsInfo_DAO.rewardType = rewardType;
    }

    /// <summary>
    /// Writes the count so far.
    /// </summary>
    public void Save()
    {
        if (persistent != null)
            persistent.SetDataToFileAndCloud();
    }

    public void DeInitializeEvents()
    {
        TimeManager.OnElapsedTime -= OnElapsedTime;
    }

    private void OnElapsedTime(float seconds)
    {
        TimeReward_DAO dao = (TimeReward_DAO)rewardsInfo_DAO;
        dao.timeLeft = Mathf.Max(0f, dao.timeLeft - seconds);
        Reached(dao.timeLeft);
    }

    private void OnDistanceChanged(float totalMeters)
    {
        DistanceRewardInfo_DAO dao = (DistanceRewardInfo_DAO)rewardsInfo_DAO;
        dao.distanceLeft = Mathf.Max(0f, dao.distanceLeft - (totalMeters - lastMeters));
        lastMeters = totalMeters;
        Reached(dao.distanceLeft);
    }

    private void Reached(float left)
    {
        if (left <= 0f && !rewardsInfo_DAO.readyToClaim)
        {
            rewardsInfo_DAO.readyToClaim = true;
            persistent.SetDataToFileAndCloud();
        }
    }

    /// <summary>
    /// Passing true claims the doubled reward.
    /// </summary>
    public virtual void Claim(bool doubleReward = false)
    {
        if (!rewardsInfo_DAO.readyToClaim)
            return;
        ManagerDAO.Instance.PlayerInfo.totalCurrency += doubleReward ? reward * 2 : reward;
        rewardsInfo_DAO.readyToClaim = false;
        if (rewardsInfo_DAO is TimeReward_DAO time)
            time.timeLeft = condition;
        else
            ((DistanceRewardInfo_DAO)rewardsInfo_DAO).distanceLeft = condition;
        persistent.SetDataToFileAndCloud();
        ManagerDAO.Instance.SavePlayerInfo();
    }
}
