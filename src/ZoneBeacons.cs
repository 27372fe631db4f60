/*
 * Routes every assigned Beacon field to one shared static callback, and finds the beacons mounted
 * on vehicles.
 */
using System;
using System.Linq;
using EVP;
using UnityEngine;

public class ZoneBeacons : MonoBehaviour
{
    public Beacon offroadToMountain;
    public Beacon mountainToOffroad;
    public Beacon offroadToDesert;
    public Beacon desertToOffroad;
    public Beacon desertPOI;
    public Beacon mountainPOI;

    public static Action<Beacon> beaconCallback;

    private int savedStatus;

    private void Start()
    {
        foreach (Beacon beacon in new[] { offroadToMountain, mountainToOffroad, offroadToDesert, desertToOffroad, desertPOI, mountainPOI })
        {
            // Unassigned fields are skipped, and the lambda reads beaconCallback only when a
            // beacon reports, so it can be assigned later; while it is null, reports are ignored.
            if (beacon != null)
                beacon.Setup(reached => beaconCallback?.Invoke(reached));
        }
    }

    /// <summary>
    /// The beacons that the players' cars carry.
    /// </summary>
    public GameObject[] PlayerBeacons()
    {
        // GetComponentInParent also checks the beacon's own object, and an empty array comes back
        // when no beacon is on a vehicle.
        return FindObjectsOfType<Beacon>().Where(beacon => beacon.GetComponentInParent<VehicleController>() != null).Select(beacon => beacon.gameObject).ToArray();
    }
}
