using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class manages beacon creation and destruction
/// </summary>
public class BeaconManager : MonoBehaviour {

    public Transform canvasParent;
    [SerializeField]
    GameObject beaconPrefab;

    List<Beacon> beacons;

    public static BeaconManager instance;

    void Awake() {
        // The last BeaconManager to wake becomes the shared instance.
        instance = this;
        beacons = new List<Beacon>();
    }

    void Start(){
        // Hides the prefab so a template placed in the scene is not shown; copies turn themselves
        // back on.
        if(beaconPrefab != null)
            beaconPrefab.SetActive(false);
        
    }

    /// <summary>
    /// Toggles the beacon visibility status
    /// </summary>
    /// <param name="state"></param>
    public void ToggleBeacons(bool state){
        foreach(Beacon beacon in beacons){
            if(beacon != null)
                beacon.ToggleDistanceLabel(state);
        }
    }

    /// <summary>
    /// Registers a new beacon object
    /// </summary>
    /// <param name="callback">Function to fire when beacon is reached</param>
    /// <param name="target">Target object in the level</param>
    /// <param name="autoDestroy">Whether to destroy the beacon object when reached</param>
    public Beacon RegisterNewBeacon(Action<Beacon> callback, Transform target, bool autoDestroy = false){
        GameObject beaconObject = Instantiate(beaconPrefab);
        beaconObject.SetActive(true);
        // Parenting to the manager keeps the beacons under it in the hierarchy.
        beaconObject.transform.SetParent(this.transform);
        Beacon beacon = beaconObject.GetComponentInChildren<Beacon>();
        beacons.Add(beacon);

        // Setup runs while the object is active so GetComponentInChildren can find the
        // ScreenBeacon.
        beacon.Setup(
            callback,
            target,
            autoDestroy
        );

        // New beacons start hidden; the caller has to activate them.
        beaconObject.SetActive(false);
        return beacon;
    }

    /// <summary>
    /// Registers an existing beacon
    /// </summary>
    /// <param name="callback">Function to fired when the beacon is reached</param>
    /// <param name="beacon">The beacon object</param>
    /// <param name="autoDestroy">Whether to destroy the beacon when reached</param>
    public void RegisterExistingBeacon(Action<Beacon> callback, Beacon beacon, bool autoDestroy = false){
        // Adding the same beacon twice gives it two list entries.
        beacons.Add(beacon);

        beacon.Setup( callback, autoDestroy);
    }

    /// <summary>
    /// Unregistered a beacon disabling it in the list
    /// </summary>
    /// <param name="beacon"></param>
    /// <param name="removeBeacon"></param>
    public void UnRegisterBeacon(Beacon beacon, bool removeBeacon = false){
        // Also skips beacons that Unity has already destroyed, since they compare equal to null.
        if(beacon == null)
            return;
        if(removeBeacon){
            // Without removeBeacon the destroyed beacon stays in the list, and ToggleBeacons then
            // skips it by its null check.
            beacons.Remove(beacon);
        }
        beacon.Destroy();

    }

    /// <summary>
    /// Deregister all beacons removing them from the list
    /// </summary>
    /// <param name="removeBeacon">Whether to remove the beacon from the list</param>
    public void UnRegisterAllBeacons(bool removeBeacon){
        // Walks backwards so removing items inside UnRegisterBeacon does not shift the entries
        // still to be visited.
        for (int i = beacons.Count - 1; i >= 0 ; i--){
            UnRegisterBeacon(beacons[i], removeBeacon);
        }

        if(removeBeacon)
            beacons = new List<Beacon>();
    }
}
