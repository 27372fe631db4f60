/*
 * Holds a brake calliper's transform and wheel collider, plus a start pose hidden from the
 * inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class AxesSimplePhysicsBrakeCalliper
{
	public WheelCollider colliderWheel;

	public Transform Calliper;

	[HideInInspector]
	public Vector3 startLocalPosition;

	[HideInInspector]
	public Vector3 startLocalRotation;
}
