using UnityEngine;

[System.Serializable]
public class Series
{

    public enum SeriesTerrain
    {
        /// <summary>
        /// Explicit values fix the integer mapping of each terrain and challenge.
        /// </summary>
        FOREST = 0,
        MOUNTAIN = 1,
        DESERT = 2
    }
    public enum SeriesChallenge
    {
        TRIAL = 0,
        TRANSPORTER = 1
    }

    public int serie_id;
    public SeriesTerrain terrainType;
    public SeriesChallenge challengeType;
    /// <summary>
    /// One time threshold for each star count of a series run.
    /// </summary>
    public float three_starsTime;
    public float two_starsTime;
    public float one_starsTime;
    public int reward;
    /// <summary>
    /// The serie's title and colour as the pre-challenge screen shows them.
    /// </summary>
    public string serieTitle;
    public string serieColorBackground;

    [System.NonSerialized]
    public Series_DAO seriePersistentData;

    public void GetSavedGame(Series_DAO data)
    {
        seriePersistentData = data;
    }

    /// <summary>
    /// A serie completed for the first time is saved and told to the cars it unlocks.
    /// </summary>
    public void SetCompleted()
    {
        if (seriePersistentData.completed)
            return;
        seriePersistentData.completed = true;
        ManagerSeries.Instance.SaveGame();
        ManagerChallenges.SeriesCompleted?.Invoke(serie_id);
    }

    /// <summary>
    /// A time is kept only when it beats the saved one (the first always does); the stars only grow.
    /// </summary>
    public void SetBestScore(float newScore, int stars)
    {
        if (seriePersistentData.bestScore <= 0f || newScore < seriePersistentData.bestScore)
            seriePersistentData.bestScore = newScore;
        seriePersistentData.stars = Mathf.Max(seriePersistentData.stars, stars);
        ManagerSeries.Instance.SaveGame();
    }
}
