using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the rewards of the reward tables (Resources/RewardsQuery.json, in the economy data's
/// shape) with their saved records: the daily calendar, whose days are claimed one a day in turn
/// and start over after a missed day, and the time and distance rewards. DailyRewardsBehaviour
/// follows the game clock's days.
/// </summary>
public class ManagerRewards : Singleton<ManagerRewards>, IManagerable
{
	public bool CoppaDependency { get; set; }
	public bool initialized { get; set; }

	public RewardsQuery rewardsQuery { get; private set; }

	/// <summary>
	/// The daily calendar in the order of its days.
	/// </summary>
	public DailyRewardInfo[] dailyRewards { get; private set; }

	/// <summary>
	/// Raised on a daily claim with the currency given and the car given (CarID.none for currency).
	/// </summary>
	public static Action<int, CarID> OnDailyRewardClaim;

	public bool CanInitialize()
	{
		return ManagerDAO.Instance.initialized && ManagerCarInfo.Instance.initialized;
	}

	public void Initialize(Action onInitialize = null)
	{
		rewardsQuery = new RewardsQuery(JsonUtility.FromJson<EconomyData>(Resources.Load<TextAsset>(nameof(RewardsQuery)).text));
		foreach (RewardsInfo reward in rewardsQuery.GetRewardInfo())
			reward.GetSavedGame();
		dailyRewards = rewardsQuery.GetRewardInfo().OfType<DailyRewardInfo>().OrderBy(daily => daily.day).ToArray();
		gameObject.AddComponent<DailyRewardsBehaviour>();
		initialized = true;
		onInitialize?.Invoke();
	}

	/// <summary>
	/// Works out each day's status; after a missed day the calendar starts again from its first day.
	/// </summary>
	public void CheckDailyRewards()
	{
		if (dailyRewards.Count(daily => daily.CheckDailyReward() == DailyRewardStatus.MustReset) == 0)
			return;
		foreach (DailyRewardInfo daily in dailyRewards)
			daily.ResetDailyReward();
		dailyRewards[0].SetAsUnlockable(true);
	}

	/// <summary>
	/// Claims the day, and makes the next day the one to claim tomorrow.
	/// </summary>
	public void claimDailyReward(uint day, bool doubleReward)
	{
		DailyRewardInfo daily = dailyRewards[day];
		if (!daily.CanBeClaimed())
			return;
		daily.Claim(doubleReward);
		if (day + 1 < dailyRewards.Length)
			dailyRewards[day + 1].SetAsUnlockable();
		if (OnDailyRewardClaim != null)
			OnDailyRewardClaim(daily.IsCar ? 0 : daily.currentRewardPrice.currency * (doubleReward ? 2 : 1), daily.IsCar ? daily.currentRewardPrice.carID : CarID.none);
	}

	public bool AreEverythingClaimed()
	{
		return dailyRewards.All(daily => daily.CheckDailyReward() == DailyRewardStatus.AlreadyClaimed);
	}

	private void OnDestroy()
	{
		if (rewardsQuery != null)
			foreach (RewardsInfo reward in rewardsQuery.GetRewardInfo())
				reward.DeInitializeEvents();
	}

	public void Restart() { }

	/// <summary>
	/// The time and distance counted so far are saved.
	/// </summary>
	public void ApplicationPause()
	{
		if (rewardsQuery == null)
			return;
		foreach (RewardsInfo reward in rewardsQuery.GetRewardInfo())
			reward.Save();
	}

	public void ApplicationResume() { }
}
