/// <summary>
/// Three reward kinds, with time as the default zero value.
/// </summary>
public enum RewardType
{
    time, daily, distance
}
