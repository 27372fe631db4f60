using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The driving half of the traffic car: each update of its TSTrafficAI steers, accelerates and brakes the car
/// by moving it to its next pose, or hands over to the kinematic basic mover while basicPhysics is on.
/// </summary>
public partial class AIMInputGetTrafficAILow
{
	[Header("Driving")]
	public float speed;

	public float accelerelerationMul = 1f;

	public float brakeForce = 10f;

	public float breakSlideCoefficient = 0.05f;

	public float transmission = 0.5f;

	public float snapiness = 0.1f;

	public float distanceFromTheSurface = 0.5f;

	public float suspensionRange = 0.3f;

	public bool applySlopeForce;

	public List<Transform> raycastWheels = new List<Transform>();

	public LayerMask hitableMasks;

	public LayerMask groundSurface;

	public bool initializeMe;

	public bool initializeScript;

	public bool toyota;

	public bool tractor;

	public bool isNight;

	[Header("State")]
	public int gear;

	public bool foward;

	public bool reverse;

	public bool brakes;

	public bool drift;

	public bool slip;

	public float blinkDeltaTime = 0.5f;

	public float currentSkiddingCoefficient;

	public float currentVehicleSpeed;

	public float totalSkiddingCoefficient;

	public int currentSkiddedwheels;

	public int skidFxTemp;

	private float _accelerationMulInitial;

	private float _suspensionRange;

	private float _downforce;

	private bool changeMyAcceleration;

	private bool turnLeftTemp;

	private bool turnRightTemp;

	private Vector3 previousPosition;

	private Coroutine turnLeftBlinking;

	private Coroutine turnRightBlinking;

	/// <summary>
	/// The car keeps its speed along its heading, gains with throttle (Accell), loses with brake (Brake) down to a
	/// stop without rolling back, and turns by the steering, faster the faster it goes (SetSteering). A car that
	/// has not pulled out yet (gear 0) first runs its initial impulse, which runs its time out whether or not it throttles.
	/// </summary>
	public void OnAIUpdatePrecisionPhysics(float steering, float brake, float throttle, float speed, bool isUpSideDown, Vector3 targetPoint, bool playerDetected)
	{
		if (this.basicPhysics)
		{
			this.OnAIUpdateBasicPhysics(steering, throttle, brake, targetPoint);
			return;
		}
		float deltaTime = Time.deltaTime;
		this.previousPosition = this.myTransform.position;
		if (deltaTime <= 0f || isUpSideDown)
		{
			return;
		}
		if (this.gear == 0 && this.initialImpulseMagnitude > 0f)
		{
			this.initialImpulse = true;
		}
		this.brakes = brake > 0f;
		this.foward = throttle > 0f;
		if (this.audioManager != null)
		{
			this.audioManager.BrakeInput = brake;
		}
		Vector3 forward = this.myTransform.forward;
		this.nextPosition = this.previousPosition + forward * speed * deltaTime;
		this.SetSteering(steering * this.SteerLimit * this.SteerFactor * speed * deltaTime - this.steeringAngle);
		if (throttle > 0f || this.initialImpulse)
		{
			this.Accell(throttle * this.accelerelerationMul, deltaTime);
		}
		if (brake > 0f)
		{
			this.Brake(brake * this.BrakeFactor, deltaTime, speed);
		}
		if (Vector3.Dot(this.nextPosition - this.previousPosition, forward) < 0f)
		{
			this.nextPosition = this.previousPosition;
		}
		this.rigidBody.velocity = (this.nextPosition - this.previousPosition) / deltaTime;
		this.rigidBody.angularVelocity = Vector3.up * (this.steeringAngle * Mathf.Deg2Rad / deltaTime);
		this.myTransform.SetPositionAndRotation(this.nextPosition, this.globalRotation);
		foreach (WheelCollider steeringWheel in this.steeringWheels)
		{
			steeringWheel.steerAngle = steering * this.SteerLimit;
		}
		foreach (AxesSimplePhysicsCarWheel wheel in this.wheels)
		{
			this.ApplyLocalPositionToVisuals(wheel.colliderWheel, wheel.visualWheel, wheel.flipVisuals);
			this.DetectWheelSlip(wheel.colliderWheel);
		}
	}
}
