using System;
using UnityEngine;

public class ZoneBeacons : MonoBehaviour
{
    public Beacon offroadToMountain;
    public Beacon mountainToOffroad;
    public Beacon offroadToDesert;
    public Beacon desertToOffroad;
    public Beacon desertPOI;
    public Beacon mountainPOI;

    /// <summary>
    /// Static, so every ZoneBeacons instance shares this single handler.
    /// </summary>
    public static Action<Beacon> beaconCallback;

    private int savedStatus;
}
