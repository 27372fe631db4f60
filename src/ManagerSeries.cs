using System;
using UnityEngine;

/// <summary>
/// Holds the series (Resources/SeriesQuery.json) with each serie's saved record, the serie to play,
/// and the star rewards (its scene values, Resources/ManagerSeries.json) that the stars earned in
/// the series claim one after another.
/// </summary>
public class ManagerSeries : Singleton<ManagerSeries>, IManagerable
{
	[Serializable]
	public class SerieStarReward
	{
		public int stars;

		public int currency;

		public CarID car = CarID.none;
	}

	public SerieStarReward[] starRewards;

	public SerieInfo[] series;

	public Series_DAO[] seriesDAO;

	public SerieInfo currentSerie { get; private set; }

	private Series_Persistent[] seriesPersistent;

	private const string REWARDS_CLAIMED = "SeriesStarRewardsClaimed";

	public bool CoppaDependency { get; set; }

	public bool initialized { get; set; }

	public bool CanInitialize()
	{
		return true;
	}

	public void Initialize(Action onInitialize = null)
	{
		SeriesQuery query = JsonUtility.FromJson<SeriesQuery>(Resources.Load<TextAsset>(nameof(SeriesQuery)).text);
		seriesPersistent = Array.ConvertAll(query.series, serie => new Series_Persistent(serie.serie_id));
		foreach (Series_Persistent saved in seriesPersistent)
			saved.GetDataFromFile();
		seriesDAO = Array.ConvertAll(seriesPersistent, saved => saved.seriesDAO);
		series = new SerieInfo[query.series.Length];
		for (int i = 0; i < series.Length; i++)
		{
			series[i] = new SerieInfo { serieID = i, serie = query.series[i] };
			series[i].GetSavedGame();
		}
		initialized = true;
		onInitialize?.Invoke();
	}

	public ManagerSeries GetSavedGame()
	{
		return this;
	}

	public void GetChallenge(SerieInfo serieInfo)
	{
		currentSerie = serieInfo;
	}

	public void SaveGame()
	{
		foreach (Series_Persistent saved in seriesPersistent)
			saved.SetDataToFileAndCloud();
	}

	public int GetTotalStars()
	{
		int stars = 0;
		foreach (Series_DAO data in seriesDAO)
			stars += data.stars;
		return stars;
	}

	/// <summary>
	/// The first reward not claimed yet; null once all are.
	/// </summary>
	public SerieStarReward GetNextReward()
	{
		int claimed = PlayerPrefs.GetInt(REWARDS_CLAIMED, 0);
		return claimed < starRewards.Length ? starRewards[claimed] : null;
	}

	/// <summary>
	/// Gives the next reward once its stars are earned: its currency, or its car.
	/// </summary>
	public bool ClaimReward()
	{
		SerieStarReward reward = GetNextReward();
		if (reward == null || GetTotalStars() < reward.stars)
			return false;
		if (reward.currency > 0)
		{
			ManagerDAO.Instance.PlayerInfo.totalCurrency += reward.currency;
			ManagerDAO.Instance.SavePlayerInfo();
		}
		if (reward.car != CarID.none)
			ManagerCarInfo.Instance.GetCarInfoByCarID(reward.car).UnlockCar();
		PlayerPrefs.SetInt(REWARDS_CLAIMED, PlayerPrefs.GetInt(REWARDS_CLAIMED, 0) + 1);
		PlayerPrefs.Save();
		return true;
	}

	public void Restart()
	{
	}

	public void ApplicationPause()
	{
	}

	public void ApplicationResume()
	{
	}
}
