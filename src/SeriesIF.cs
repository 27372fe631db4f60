/*
 * Series fields with the terrain and challenge types held as strings instead of the enums in
 * Series.
 */
using UnityEngine;

[System.Serializable]
public class SeriesIF
{
    public int serie_id;
    public string terrainType;
    public string challengeType;
    public float three_starsTime;
    public float two_starsTime;
    public float one_starsTime;
    public int reward;
}
