using System;

/// <summary>
/// The daily and weekly rewards as the garage sees them: the weekly car offer completed, and
/// whether a daily reward is being given (OnFindNoInProgress is raised when it no longer is).
/// </summary>
public class ManagerDailyChallenge : Singleton<ManagerDailyChallenge>
{
	public class WeeklyRewards
	{
		public Action<int, CarID> OnChosenCarDailyOfferCompleted;
	}

	public class DailyRewards
	{
		public Action OnFindNoInProgress;

		private bool _isInProgress;

		public bool isInProgress
		{
			get { return _isInProgress; }
			set
			{
				_isInProgress = value;
				if (!value)
					OnFindNoInProgress?.Invoke();
			}
		}
	}

	public WeeklyRewards weeklyRewards = new WeeklyRewards();

	public DailyRewards dailyRewards = new DailyRewards();

	public bool accessFromGarageDailyRewards = true;
}
