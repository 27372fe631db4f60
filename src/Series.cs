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
}
