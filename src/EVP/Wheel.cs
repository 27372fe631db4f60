/*
 * Serializable per-wheel setup: a WheelCollider, its wheel and caliper transforms, steer, drive,
 * brake and handbrake flags, and sideways force settings.
 */
using System;
using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Extended WheelCollider class
	/// </summary>
	[Serializable]
	public class Wheel
	{
		public WheelCollider wheelCollider;
		public Transform wheelTransform;
		public Transform caliperTransform;
		public bool steer;
		public bool drive;
		public bool brake;
        public bool handbrake;
        public bool DEBUG;
        public float sidewaysForceFactor;
        public float sidewaysForceFactor_SpeedLimit;
    }
}
