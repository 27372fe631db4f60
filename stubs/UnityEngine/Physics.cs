// Stand-in for the Unity engine (UnityEngine): physics. Nothing is simulated: bodies and colliders hold the
// values the game sets, forces change the velocity at once, and queries hit nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity also has VelocityChange (2), which is left out here; AddForce treats any mode other
    /// than Impulse and Acceleration as Force.
    /// </summary>
    public enum ForceMode { Force = 0, Impulse = 1, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112, FreezeAll = 126
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public Vector3 centerOfMass { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        // The velocity change one physics step would give; frozen position axes keep their velocity.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            Vector3 change = mode == ForceMode.Impulse ? force / mass : force * (Time.fixedDeltaTime / (mode == ForceMode.Acceleration ? 1f : mass));
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) change.x = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) change.y = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) change.z = 0f;
            velocity += change;
        }

        // A sleeping body is at rest.
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
    }

    public sealed class PhysicMaterial : Object { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // World-space box around the collider; the base shape has no extent.
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        // The world axis-aligned box around a local box.
        internal Bounds WorldBounds(Vector3 localCenter, Vector3 localSize)
        {
            Vector3 center = transform.TransformPoint(localCenter);
            Vector3 half = Vector3.Scale(localSize, transform.lossyScale) * 0.5f;
            Quaternion r = transform.rotation;
            Vector3 ax = r * new Vector3(half.x, 0f, 0f), ay = r * new Vector3(0f, half.y, 0f), az = r * new Vector3(0f, 0f, half.z);
            var extents = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return new Bounds(center, extents * 2f);
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return WorldBounds(center, size); } }
    }

    // The mesh is not modelled, so the collider has no extent.
    public sealed class MeshCollider : Collider { }

    public struct WheelHit
    {
        public float sidewaysSlip { get; set; }
    }

    public sealed class WheelCollider : Collider
    {
        public float steerAngle { get; set; }
        public float suspensionDistance { get; set; } = 0.3f;

        // No ground is simulated: the wheel touches it only while a test puts it there (SetGroundHit).
        WheelHit? groundHit;
        public void SetGroundHit(WheelHit? hit) { groundHit = hit; }
        public bool GetGroundHit(out WheelHit hit) { hit = groundHit ?? default(WheelHit); return groundHit.HasValue; }

        // Off the ground the wheel hangs at full suspension travel, turned by the steer angle.
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position - transform.up * suspensionDistance;
            quat = transform.rotation * Quaternion.Euler(0f, steerAngle, 0f);
        }
    }

    public class Joint : Component { }
    public sealed class ConfigurableJoint : Joint { }

    public struct ContactPoint
    {
        public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    // Collisions come only from whoever sends OnCollisionEnter and its kin; nothing here creates them.
    public class Collision
    {
        public Collision(Collider collider, Vector3 relativeVelocity, Vector3 impulse, ContactPoint[] contacts)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
            this.impulse = impulse;
            this.contacts = contacts ?? new ContactPoint[0];
        }

        public Collider collider { get; }
        public Vector3 relativeVelocity { get; }
        public Vector3 impulse { get; }
        public ContactPoint[] contacts { get; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.GetComponentInParent<Rigidbody>() : null; } }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation) { return new Collider[0]; }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }
            else { ignored.Remove((collider1, collider2)); ignored.Remove((collider2, collider1)); }
        }
        public static bool GetIgnoreCollision(Collider collider1, Collider collider2) { return ignored.Contains((collider1, collider2)); }

        /// <summary>
        /// Does nothing here; in Unity this pushes pending Transform changes into the physics
        /// scene, so queries made right after see the moved colliders.
        /// </summary>
        public static void SyncTransforms() { }
    }
}
