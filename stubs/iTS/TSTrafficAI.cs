// Stand-in for the iTS traffic system: TSTrafficAI, the driver of one traffic car. Each frame it follows the
// points of its lane, works out steering, brake and throttle from the car's heading and measured speed,
// holds its top speed by easing off the throttle, brakes only to stop (for an obstacle or the player ahead,
// after a crash, or while its top speed is taken to none), and hands all that to the car through
// OnUpdateAI; OnTurnLeft and OnTurnRight tell the car when a turn at the next point starts and ends. It
// moves nothing itself: the car's own component does.
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
    public delegate void UpdateAI(float steering, float brake, float throttle, float speed, bool isUpSideDown, Vector3 targetPoint, bool playerDetected);
    public delegate void Turn(bool isTurning);

    public event UpdateAI OnUpdateAI;
    public event Turn OnTurnLeft;
    public event Turn OnTurnRight;

    public TSLaneInfo lane;
    public float maxSpeed = 14f;
    public float maxSteerAngle = 35f;
    public float pointReachedDistance = 2f;
    public float turnSignalAngle = 30f;
    public float obstacleDistance = 10f;
    public LayerMask obstacleMask;
    public LayerMask groundMask;

    public float speedForWheels;
    public bool crashed;

    int pointIndex;
    bool turningLeft, turningRight;
    Vector3 lastPosition;

    void Start()
    {
        lastPosition = transform.position;
    }

    void Update()
    {
        Vector3 position = transform.position;
        speedForWheels = Time.deltaTime > 0f ? (position - lastPosition).magnitude / Time.deltaTime : 0f;
        lastPosition = position;

        Vector3 target = position + transform.forward * obstacleDistance;
        Vector3 bend = Vector3.zero;
        if (lane != null && lane.points != null && lane.points.Length > 0)
        {
            if (pointIndex < lane.points.Length - 1 && (lane.points[pointIndex] - position).magnitude < pointReachedDistance) pointIndex++;
            target = lane.points[pointIndex];
            if (pointIndex < lane.points.Length - 1) bend = lane.points[pointIndex + 1] - target;
        }

        Vector3 local = transform.InverseTransformPoint(target);
        float steering = Mathf.Clamp(Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg / maxSteerAngle, -1f, 1f);

        RaycastHit hit;
        bool playerDetected = Physics.Raycast(position, transform.forward, out hit, obstacleDistance, LayerMask.GetMask("Player"));
        bool blocked = crashed || playerDetected || maxSpeed <= 0f || Physics.Raycast(position, transform.forward, out hit, obstacleDistance, obstacleMask);
        float targetSpeed = blocked ? 0f : maxSpeed;
        float throttle = Mathf.Clamp01(targetSpeed - speedForWheels);
        float brake = blocked ? Mathf.Clamp01(speedForWheels) : 0f;

        if (OnUpdateAI != null) OnUpdateAI(steering, brake, throttle, speedForWheels, transform.up.y < 0f, target, playerDetected);

        float turn = bend == Vector3.zero ? 0f : Vector3.SignedAngle(target - position, bend, Vector3.up);
        SetTurning(ref turningLeft, turn < -turnSignalAngle, OnTurnLeft);
        SetTurning(ref turningRight, turn > turnSignalAngle, OnTurnRight);
    }

    static void SetTurning(ref bool state, bool turning, Turn handler)
    {
        if (state == turning) return;
        state = turning;
        if (handler != null) handler(turning);
    }

    // A hit by anything that is not ground stops the car for good.
    void OnCollisionEnter(Collision collision)
    {
        if ((groundMask & (1 << collision.gameObject.layer)) == 0) crashed = true;
    }
}
