/*
 * Holds serialized series, finds one by serie_id and lists every serie_id.
 */
using System;

[Serializable]
public class SeriesQuery
{
    public Series[] series;

    public Series GetChallenge(int _challengeID) { return Array.Find(series, x => x.serie_id == _challengeID); }

    public int[] GetIDs_Int() { return Array.ConvertAll(series, x => x.serie_id); }
}
