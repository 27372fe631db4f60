/*
 * Serializable subscription data: a daily currency amount and an array of car ids.
 */
using UnityEngine;
[System.Serializable]
public class SubscriptionIF
{
    public int daily_currency;
    public string[] car_id;
}
