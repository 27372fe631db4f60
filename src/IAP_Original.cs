/// <summary>
/// Two purchase identifiers with snake_case member names, where starter_pack is 0 and remove_ads is
/// 1.
/// </summary>
public enum IAP_Original
{
    starter_pack,
    remove_ads
}
