/*
 * Serializable per-wheel settings pairing a WheelCollider with its visual transform, flags for
 * which inputs act on it, and skid and dust effect assets.
 */
using System;
using UnityEngine;
[Serializable]
public class AxesSimplePhysicsCarWheel {

    public WheelCollider colliderWheel;
    public Transform visualWheel;
    public bool flipVisuals;
    public bool wheelSteer;
    public bool wheelMotor;
    public bool wheelBrake;
    public bool wheelHandBrake;
    public bool wheelLeftPedal;
    public bool wheelRightPedal;
    public GameObject dustStreamPrefab;
    public Transform skidMarkPrefab;
    public float skidResetTime;
    public AudioClip soundSkidd;
    public GameObject wheelColliderDirectionReferance;
}
