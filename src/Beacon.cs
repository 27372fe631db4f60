using UnityEngine;
using System;

/// <summary>
/// This class manages a the beacon object
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Beacon : MonoBehaviour {

    public int playerLayer;

    [SerializeField]
    ScreenBeacon screenBeacon;
    [SerializeField]
    BoxCollider trigger;

    Action<Beacon> BeaconReached;
    public bool autoDestroy;

    /// <summary>
    /// Forces the collider to be a trigger so OnTriggerEnter fires instead of a physical collision.
    /// </summary>
    void Awake(){
        trigger = GetComponent<BoxCollider>();
        trigger.isTrigger = true;
    }

    /// <summary>
    /// Registers a beacon object
    /// </summary>
    /// <param name="callback">The callback for when the beacon is reached</param>
    /// <param name="_autoDestroy">Whether to destroy the beacon when reached</param>
    public void Setup(Action<Beacon> callback, bool _autoDestroy = false){
        // This overload sets no target, so the child ScreenBeacon keeps whatever target it already
        // had.
        screenBeacon = GetComponentInChildren<ScreenBeacon>();
        BeaconReached = callback;
        autoDestroy = _autoDestroy;
    }
    
    /// <summary>
    /// Registers a beacon object
    /// </summary>
    /// <param name="callback">The callback for when the beacon is reached</param>
    /// <param name="target">Sets a target for the beacon</param>
    /// <param name="_autoDestroy">Whether to destroy the beacon when reached</param>
    public void Setup(Action<Beacon> callback, Transform target, bool _autoDestroy = false){
        screenBeacon = GetComponentInChildren<ScreenBeacon>();
        // Throws if there is no ScreenBeacon among the children.
        screenBeacon.SetNewTarget(target);
        BeaconReached = callback;
        autoDestroy = _autoDestroy;
    }

    /// <summary>
    /// Toggles the distance label visibility
    /// </summary>
    /// <param name="toggle"></param>
    public void ToggleDistanceLabel(bool toggle){
        screenBeacon.ToggleDistanceLabel(toggle);
    }

    /// <summary>
    /// Changes the beacon indicator color
    /// </summary>
    /// <param name="_color"></param>
    public void ChangeColor(Color _color){
        screenBeacon.ChagneColorSprites(_color);
    }

    /// <summary>
    /// Changes the beacon size in the word space
    /// </summary>
    /// <param name="_scale"></param>
    public void ChangeScale(Vector3 _scale){
        transform.localScale = _scale;
    }

    void OnTriggerEnter(Collider other){
        // Compares the layer index directly, so playerLayer must hold a layer number, not a mask.
        if(other.gameObject.layer == playerLayer){
            if(this.BeaconReached != null){
                BeaconReached(this);
            }
            // Runs after the callback, so the callback still gets the beacon before it is
            // destroyed.
            if(autoDestroy){
                Destroy();
            }
        }
    }

    /// <summary>
    /// Deactivates the beacon
    /// </summary>
    public void Deactivate(){
        // Clears the callback first so a deactivated beacon never reports being reached again.
        this.BeaconReached = null;
        screenBeacon.DeactivateScreenBeacon();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Destroys the beacon object
    /// </summary>
    public void Destroy(){
        this.Deactivate();
        // Calls Unity's Object.Destroy on the GameObject, not this method again.
        Destroy(this.gameObject);
    }
}
