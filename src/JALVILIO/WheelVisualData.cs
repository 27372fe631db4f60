/*
 * Serializable per-wheel visual state: collider and skidmark offsets, wheel and ground velocities,
 * suspension force and stress, and skidmark and smoke timing. It holds plain fields only and has
 * no logic.
 */
using UnityEngine;

namespace JALVILIO
{
    [System.Serializable]
    public class WheelVisualData
    {
        public float colliderOffset;

        public float skidmarkOffset;

        public Vector3 wheelVelocity;

        public Vector3 groundSpeed;

        public float angularVelocity;

        public float lastSuspensionForce;

        public float suspensionStress;

        public int lastSkidmark;

        public float skidmarkTime;

        public float skidSmokeTime;

        public Vector3 skidSmokePos;

        public float skidSmokeIntensity;

        public float skidValue;
    }
}
