/*
 * A serializable entry that maps a needed currency amount to up to two recommended pack names.
 */
using UnityEngine;

[System.Serializable]
public class IapRecommendationIF
{
    public int currency_needed;
    public string recommended_pack;
    public string recommended_pack_2;
}
