// Stand-in for Edy's Vehicle Physics (EVP): VehicleController and its per-wheel WheelData. No physics is
// simulated: the controller holds the inputs and handling values that the game sets and reads, keeps its
// readouts (speed, wheel contact, drift) from the engine's Rigidbody and WheelColliders each physics step,
// and offers the steps that a subclass overrides (tire forces, ground material, collisions) with no force
// of their own.
using System;
using UnityEngine;

namespace EVP
{
    [Serializable]
    public class WheelData
    {
        public WheelCollider tire;
        public bool isGrounded;
        public bool driftSkidmark;
    }

    [RequireComponent(typeof(Rigidbody))]
    public class VehicleController : MonoBehaviour
    {
        [Serializable]
        public class Handling
        {
            public AnimationCurve tireFriction = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f));
        }

        [Range(-1f, 1f)] public float steerInput;
        [Range(-1f, 1f)] public float accelInput;
        [Range(0f, 1f)] public float brakeInput;

        public float driveForce = 2000f;
        public float tireFriction = 1f;
        [Range(0f, 1f)] public float handlingBias = 0.5f;
        [Range(0f, 1f)] public float frictionBalance = 0.5f;
        public float antiRoll = 0.2f;
        public float maxSteerAngle = 35f;
        public float maxBrakeForce = 3000f;
        public Handling handling = new Handling();

        // Sideways slip of a grounded wheel above which it leaves a drift skidmark.
        public float driftSlip = 0.2f;

        public WheelData frontLeftWheel = new WheelData();
        public WheelData frontRightWheel = new WheelData();
        public WheelData rearLeftWheel = new WheelData();
        public WheelData rearRightWheel = new WheelData();

        public Rigidbody vehicleRigidbody { get; private set; }
        public float velocityMag { get; protected set; }
        public bool isDrifting { get; protected set; }

        void OnEnable()
        {
            vehicleRigidbody = GetComponent<Rigidbody>();
        }

        protected virtual void FixedUpdate()
        {
            velocityMag = vehicleRigidbody.velocity.magnitude;
            bool drifting = false;
            foreach (WheelData wd in new[] { frontLeftWheel, frontRightWheel, rearLeftWheel, rearRightWheel })
            {
                WheelHit hit = default(WheelHit);
                wd.isGrounded = wd.tire != null && wd.tire.GetGroundHit(out hit);
                wd.driftSkidmark = wd.isGrounded && Mathf.Abs(hit.sidewaysSlip) > driftSlip;
                drifting |= wd.driftSkidmark;
                if (wd.isGrounded) ApplyTireForces(wd);
            }
            isDrifting = drifting;
        }

        protected virtual void ApplyTireForces(WheelData wd) { }

        protected virtual void UpdateGroundMaterialCached(PhysicMaterial colliderMaterial, ref PhysicMaterial cachedMaterial, ref GroundMaterial groundMaterial) { }

        protected virtual void OnCollisionEnter(Collision collision) { }

        protected virtual void OnCollisionStay(Collision collision) { }
    }
}
