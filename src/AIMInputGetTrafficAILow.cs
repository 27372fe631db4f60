/*
 * Drives a traffic car's visuals and position-based movement from the TSTrafficAI on the same
 * object. OnEnable subscribes to the AI's update and turn events and OnDisable removes them. Awake
 * and Start cache the transform, rigidbody and centre of mass, and build one wheel record per
 * child of WheelParents. OnAIUpdate forwards AI input by vehicle type, and Update refreshes
 * per-frame state such as VelocityFactor, drift, engine audio and skid marks. Brake, Accell and
 * SetSteering write nextPosition and globalRotation, and the basic-physics step applies both to
 * the transform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
public partial class AIMInputGetTrafficAILow : MonoBehaviour
{
	/// <summary>
	/// Runs after Awake and before Start, so it fetches TSTrafficAI itself; subscribing here and
	/// unsubscribing in OnDisable keeps a disabled car from reacting to AI updates and turn
	/// signals.
	/// </summary>
	private void OnEnable()
	{
		this.trafficAI = base.GetComponent<TSTrafficAI>();
		this.trafficAI.OnUpdateAI += this.OnAIUpdate;
		this.trafficAI.OnTurnLeft += this.OnTurnLeft;
		this.trafficAI.OnTurnRight += this.OnTurnRight;
		if (this.debugInfoMode)
		{
			Debug.Log("Script Initialised");
		}
	}

	private void OnDisable()
	{
		// Removes the same three handlers that OnEnable added, using the reference cached there.
		this.trafficAI.OnUpdateAI -= this.OnAIUpdate;
		this.trafficAI.OnTurnLeft -= this.OnTurnLeft;
		this.trafficAI.OnTurnRight -= this.OnTurnRight;
		if (this.debugInfoMode)
		{
			Debug.Log("Script DeInitialised");
		}
	}

	private void Awake()
	{
		// initialImpulse starts false, so the start-up impulse branch in Accell and the left-light
		// block in OnTurnLeft stay off until something sets it.
		this.myTransform = base.transform;
		this.initialImpulse = false;
		this.localspeed = default(Vector3);
		this.accelerationPrev = default(Vector3);
		this.accelerationDelta = default(Vector3);
	}

	private void Start()
	{
		// The child named COM must exist, because its local position becomes the rigidbody's
		// centre of mass and replaces any COM set in the inspector.
		this.trafficAI = base.GetComponent<TSTrafficAI>();
		this.rigidBody = base.GetComponent<Rigidbody>();
		this.COM = base.transform.Find("COM");
		this.rigidBody.centerOfMass = this.COM.localPosition;
		this.steeringAngle = 0f;
		// Both physics types build the same wheel list; a vehicle of any other type gets no
		// wheels, lights or audio setup here.
		if (this.typeOfVehicle == TrafficCarType.SimplePhysicsCar)
		{
			this.wheels = new List<AxesSimplePhysicsCarWheel>();
			List<GameObject> list = new List<GameObject>();
			// Every child of WheelParents becomes a wheel, in child order. The index also picks
			// the visual named Wheel plus that index, which must exist because a direction
			// reference is instantiated under it.
			Transform transform = base.transform.Find("WheelParents");
			int childCount = transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				list.Add(transform.GetChild(i).gameObject);
				AxesSimplePhysicsCarWheel axesSimplePhysicsCarWheel = new AxesSimplePhysicsCarWheel();
				axesSimplePhysicsCarWheel.colliderWheel = list[i].GetComponent<WheelCollider>();
				axesSimplePhysicsCarWheel.visualWheel = base.transform.Find("Wheel" + i);
				// Roles by index: wheels 0 and 1 get no steer, motor, brake or handbrake flags but
				// both pedal flags. Wheels 2 and 3 get steer, motor, brake and handbrake but no
				// pedals. Wheels 4 and 5 get steer, brake, handbrake and the left pedal only.
				// Index 6 and up get every flag.
				axesSimplePhysicsCarWheel.wheelSteer = (i != 0 && i != 1);
				axesSimplePhysicsCarWheel.wheelMotor = (i != 0 && i != 1 && i != 4 && i != 5);
				axesSimplePhysicsCarWheel.wheelBrake = (i != 0 && i != 1);
				axesSimplePhysicsCarWheel.wheelHandBrake = (i != 0 && i != 1);
				axesSimplePhysicsCarWheel.wheelLeftPedal = (i != 2 && i != 3);
				axesSimplePhysicsCarWheel.wheelRightPedal = (i != 2 && i != 3 && i != 4 && i != 5);
				// Each wheel parent needs a Dust child with at least one child of its own, and a
				// SkidMarks child; Update shows or hides that SkidMarks object.
				axesSimplePhysicsCarWheel.dustStreamPrefab = transform.GetChild(i).gameObject.transform.Find("Dust").GetChild(0).gameObject;
				axesSimplePhysicsCarWheel.skidMarkPrefab = transform.GetChild(i).gameObject.transform.Find("SkidMarks");
				axesSimplePhysicsCarWheel.skidResetTime = 3f;
				axesSimplePhysicsCarWheel.soundSkidd = (AudioClip)Resources.Load("Sounds/Skid", typeof(AudioClip));
				axesSimplePhysicsCarWheel.wheelColliderDirectionReferance = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Prefabs/ColliderDirectionReference"), axesSimplePhysicsCarWheel.visualWheel.transform, false);
				this.wheels.Add(axesSimplePhysicsCarWheel);
				// tractorWheels is filled only when index 5 is reached, taking colliders 2 to 5,
				// so it stays unset with fewer than six wheel parents.
				if (i == 5)
				{
					this.tractorWheels = new WheelCollider[4]
					{
						list[2].GetComponent<WheelCollider>(),
						list[3].GetComponent<WheelCollider>(),
						list[4].GetComponent<WheelCollider>(),
						list[5].GetComponent<WheelCollider>()
					};
				}
				// steeringWheels takes colliders 0 and 1 and is set only when at least two wheel
				// parents exist.
				if (i == 1)
				{
					this.steeringWheels = new WheelCollider[2]
					{
						list[0].GetComponent<WheelCollider>(),
						list[1].GetComponent<WheelCollider>()
					};
				}
			}
			// Lights and audio are set up after the wheel list is built, and only when an audio
			// manager is assigned.
			if (this.audioManager != null)
			{
				this.audioManager.SetupLights();
				this.audioManager.SetupAudios();
			}
		}
		else if (this.typeOfVehicle == TrafficCarType.PrecisionPhysics)
		{
			// Same wheel construction, index roles and collider groups as the SimplePhysicsCar
			// branch above.
			this.wheels = new List<AxesSimplePhysicsCarWheel>();
			List<GameObject> list2 = new List<GameObject>();
			Transform transform2 = base.transform.Find("WheelParents");
			int childCount2 = transform2.childCount;
			for (int j = 0; j < childCount2; j++)
			{
				list2.Add(transform2.GetChild(j).gameObject);
				AxesSimplePhysicsCarWheel axesSimplePhysicsCarWheel2 = new AxesSimplePhysicsCarWheel();
				axesSimplePhysicsCarWheel2.colliderWheel = list2[j].GetComponent<WheelCollider>();
				axesSimplePhysicsCarWheel2.visualWheel = base.transform.Find("Wheel" + j);
				axesSimplePhysicsCarWheel2.wheelSteer = (j != 0 && j != 1);
				axesSimplePhysicsCarWheel2.wheelMotor = (j != 0 && j != 1 && j != 4 && j != 5);
				axesSimplePhysicsCarWheel2.wheelBrake = (j != 0 && j != 1);
				axesSimplePhysicsCarWheel2.wheelHandBrake = (j != 0 && j != 1);
				axesSimplePhysicsCarWheel2.wheelLeftPedal = (j != 2 && j != 3);
				axesSimplePhysicsCarWheel2.wheelRightPedal = (j != 2 && j != 3 && j != 4 && j != 5);
				axesSimplePhysicsCarWheel2.dustStreamPrefab = transform2.GetChild(j).gameObject.transform.Find("Dust").GetChild(0).gameObject;
				axesSimplePhysicsCarWheel2.skidMarkPrefab = transform2.GetChild(j).gameObject.transform.Find("SkidMarks");
				axesSimplePhysicsCarWheel2.skidResetTime = 3f;
				axesSimplePhysicsCarWheel2.soundSkidd = (AudioClip)Resources.Load("Sounds/Skid", typeof(AudioClip));
				axesSimplePhysicsCarWheel2.wheelColliderDirectionReferance = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Prefabs/ColliderDirectionReference"), axesSimplePhysicsCarWheel2.visualWheel.transform, false);
				this.wheels.Add(axesSimplePhysicsCarWheel2);
				if (j == 5)
				{
					this.tractorWheels = new WheelCollider[4]
					{
						list2[2].GetComponent<WheelCollider>(),
						list2[3].GetComponent<WheelCollider>(),
						list2[4].GetComponent<WheelCollider>(),
						list2[5].GetComponent<WheelCollider>()
					};
				}
				if (j == 1)
				{
					this.steeringWheels = new WheelCollider[2]
					{
						list2[0].GetComponent<WheelCollider>(),
						list2[1].GetComponent<WheelCollider>()
					};
				}
			}
			if (this.audioManager != null)
			{
				this.audioManager.SetupLights();
				this.audioManager.SetupAudios();
			}
		}
	}

	/// <summary>
	/// Entry point for the AI's per-tick input. SimplePhysicsCar and PrecisionPhysics both go to
	/// OnAIUpdatePrecisionPhysics with the arguments unchanged, and any other type ignores the
	/// call.
	/// </summary>
	public void OnAIUpdate(float steering, float brake, float throttle, float speed, bool isUpSideDown, Vector3 targetPoint, bool playerDetected = false)
	{
		if (this.typeOfVehicle == TrafficCarType.SimplePhysicsCar)
		{
			this.OnAIUpdatePrecisionPhysics(steering, brake, throttle, speed, isUpSideDown, targetPoint, playerDetected);
			return;
		}
		if (this.typeOfVehicle == TrafficCarType.PrecisionPhysics)
		{
			this.OnAIUpdatePrecisionPhysics(steering, brake, throttle, speed, isUpSideDown, targetPoint, playerDetected);
		}
	}

	/// <summary>
	/// Its parameter order is steer, throttle, brake, unlike OnAIUpdate. The target is taken into
	/// local space, and its sideways share (x over distance, between -1 and 1) is added to
	/// steeringAngle each call, within plus or minus basicPhysicsTurningSpeed.
	/// </summary>
	private void OnAIUpdateBasicPhysics(float steer, float throttle, float brake, Vector3 targetPoint)
	{
		Vector3 vector = base.transform.InverseTransformPoint(targetPoint);
		// Example: a target 3 units right and 4 ahead gives 3 / 5 = 0.6, so steeringAngle grows by
		// 0.6 per call until the clamp stops it.
		float value = vector.x / vector.magnitude;
		this.steeringAngle = Mathf.Clamp(this.steeringAngle + value, -this.basicPhysicsTurningSpeed, this.basicPhysicsTurningSpeed);
		// Speed moves toward basicPhysicsLinearSpeed times throttle by at most
		// basicPhysicsBrakeForce times brake per second, and does not change while brake is 0.
		// Example: limit 10, throttle 0.5, force 4, brake 1 and delta 0.02 move speed 0.08 toward
		// 5.
		this.speed = Mathf.MoveTowards(this.speed, this.basicPhysicsLinearSpeed * throttle, Time.deltaTime * this.basicPhysicsBrakeForce * brake);
		// A zero-degree rotation leaves the forward axis as it is, so the step goes straight
		// ahead; steering acts only through globalRotation.
		Vector3 vector2 = Quaternion.AngleAxis(0f, Vector3.up) * this.myTransform.forward * this.speed;
		this.nextPosition = vector2 * Time.deltaTime + this.myTransform.position;
		// Slope mode needs at least one raycast wheel. It casts 10 units down from the planned
		// position, and on a hit it aligns the car to the ground normal and eases it to
		// distanceFromTheSurface above the hit, with snapiness as the smoothing time. A miss keeps
		// the last rotation, and steeringAngle is not applied in this mode.
		if (this.applySlopeForce && this.raycastWheels.Count > 0)
		{
			RaycastHit raycastHit;
			if (Physics.Raycast(this.nextPosition, Vector3.down, out raycastHit, 10f, this.hitableMasks))
			{
				this.globalRotation = Quaternion.LookRotation(this.myTransform.forward, raycastHit.normal);
				this.nextPosition = Vector3.SmoothDamp(this.transform.position, raycastHit.point + this.distanceFromTheSurface * raycastHit.normal, ref this.smoothDampVelocity, this.snapiness);
			}
		}
		else
		{
			// Flat mode adds steeringAngle to the current local yaw, so a held angle keeps turning
			// the car every frame.
			this.globalRotation = Quaternion.Euler(0f, this.transform.localEulerAngles.y + this.steeringAngle, 0f);
		}
		this.myTransform.SetPositionAndRotation(this.nextPosition, this.globalRotation);
	}

	public void ChangeToBasicPhysics(bool basic, bool vehicleIsStopped = false)
	{
		// Calling with the mode already active does nothing; the kinematic flag is kept in step
		// with basicPhysics.
		if (this.basicPhysics != basic)
		{
			this.basicPhysics = basic;
			this.rigidBody.isKinematic = basic;
			// On leaving basic mode, the car gets a forward velocity equal to the basic speed.
			// This does not happen if the vehicle is stopped.
			if (!basic && !vehicleIsStopped)
			{
				// The direction comes from the local Euler angles, which is the car's forward axis
				// in its parent's space, or in world space when it has no parent.
				this.rigidBody.velocity = Quaternion.Euler(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, this.transform.localEulerAngles.z) * Vector3.forward * this.basicPhysicsLinearSpeed;
			}
		}
	}

	private void Update()
	{
		// While initializeMe is set, the first frame captures the acceleration multiplier,
		// suspension range and rigidbody mass; changeMyAcceleration stops later frames from
		// overwriting them.
		if (this.initializeMe)
		{
			if (!this.changeMyAcceleration)
			{
				this._accelerationMulInitial = this.accelerelerationMul;
				this._suspensionRange = this.suspensionRange;
				this._downforce = this.rigidBody.mass;
				this.changeMyAcceleration = true;
			}
			this.initializeScript = true;
		}
		// This reads crashed from the previous frame, because it is refreshed from the AI only on
		// the next line. Example: transmission 0.5 and speedForWheels 10 give 0.5 + 0.2 = 0.7,
		// inside the 0-to-1 band that lets skid marks show.
		if (!this.basicPhysics && !this.crashed && this.trafficAI.speedForWheels > 1f && this.typeOfVehicle == TrafficCarType.PrecisionPhysics)
		{
			this.VelocityFactor = this.transmission + this.trafficAI.speedForWheels * 0.02f;
		}
		this.crashed = this.trafficAI.crashed;
		this.isNight = DayNightManager.IsDark(DayNightManager.GetState());
		// Other types always use factor 1, which leaves the velocity step in Accell unscaled.
		if (this.typeOfVehicle != TrafficCarType.PrecisionPhysics)
		{
			this.VelocityFactor = 1f;
		}
		// Logs a warning every frame while either indicator light is unassigned.
		if (!this.turnLeftLight || !this.turnRightLight)
		{
			Debug.LogWarning("Vehicle Lights Missing");
		}
		RaycastHit raycastHit;
		// A hit within 1 unit below the car on the AI's obstacle mask sets groundSurface to the
		// AI's ground mask; a miss leaves it unchanged.
		if (Physics.Raycast(base.transform.position, -base.transform.up, out raycastHit, 1f, this.trafficAI.obstacleMask))
		{
			this.groundSurface = this.trafficAI.groundMask;
		}
		if (this.typeOfVehicle == TrafficCarType.PrecisionPhysics)
		{
			// Drift is on when the steering angle reaches 10 degrees either way, which is also the
			// limit SetSteering clamps to.
			float num = Mathf.Abs(this.steeringAngle);
			if (num < 10f)
			{
				this.drift = false;
			}
			else
			{
				this.drift = true;
			}
			if (this.typeOfVehicle == TrafficCarType.PrecisionPhysics)
			{
				// Speed is scaled by the rigidbody transform's x scale and passed to the audio
				// manager with the absolute steering angle and the spin rate.
				float speedMperS = this.rigidBody.velocity.magnitude * this.rigidBody.transform.localScale.x;
				if (this.audioManager != null)
				{
					this.audioManager.Update3DAudioByVelocity(num, speedMperS, this.rigidBody.angularVelocity.magnitude);
				}
			}
			// If both flags are set, reverse wins because it is checked last; with neither set the
			// gear keeps its value.
			if (this.foward)
			{
				this.gear = 1;
			}
			if (this.reverse)
			{
				this.gear = -1;
			}
			// Skid marks show only while VelocityFactor is strictly between 0 and 1 and the car
			// brakes and drifts. Even then, only wheels with wheelSteer off show them, and only by
			// day; every other case hides them all.
			if (this.VelocityFactor > 0f && this.VelocityFactor < 1f)
			{
				if (this.brakes)
				{
					foreach (AxesSimplePhysicsCarWheel axesSimplePhysicsCarWheel in this.wheels)
					{
						if (!this.drift)
						{
							axesSimplePhysicsCarWheel.skidMarkPrefab.gameObject.SetActive(false);
						}
						else if (axesSimplePhysicsCarWheel.wheelSteer)
						{
							axesSimplePhysicsCarWheel.skidMarkPrefab.gameObject.SetActive(false);
						}
						else
						{
							axesSimplePhysicsCarWheel.skidMarkPrefab.gameObject.SetActive(!this.isNight);
						}
					}
				}
				else
				{
					foreach (AxesSimplePhysicsCarWheel axesSimplePhysicsCarWheel2 in this.wheels)
					{
						axesSimplePhysicsCarWheel2.skidMarkPrefab.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				foreach (AxesSimplePhysicsCarWheel axesSimplePhysicsCarWheel3 in this.wheels)
				{
					axesSimplePhysicsCarWheel3.skidMarkPrefab.gameObject.SetActive(false);
				}
			}
		}
		else if (this.typeOfVehicle == TrafficCarType.SimplePhysicsCar)
		{
			// This is the forward share of the frame's movement in local space, from -1 straight
			// back to 1 straight ahead; a car that has not moved gives 0.
			this.velocityDelta = (base.transform.InverseTransformDirection(base.transform.position - this.previousPosition) / Time.deltaTime).normalized.z;
			// When braking, wheels with wheelSteer off show skid marks by day; no drift or speed
			// condition applies on this branch.
			if (this.brakes)
			{
				foreach (AxesSimplePhysicsCarWheel axesSimplePhysicsCarWheel4 in this.wheels)
				{
					if (axesSimplePhysicsCarWheel4.wheelSteer)
					{
						axesSimplePhysicsCarWheel4.skidMarkPrefab.gameObject.SetActive(false);
					}
					else
					{
						axesSimplePhysicsCarWheel4.skidMarkPrefab.gameObject.SetActive(!this.isNight);
					}
				}
			}
			else
			{
				foreach (AxesSimplePhysicsCarWheel axesSimplePhysicsCarWheel5 in this.wheels)
				{
					axesSimplePhysicsCarWheel5.skidMarkPrefab.gameObject.SetActive(false);
				}
			}
		}
	}

	public void UpdateCarSpeed(out float carSpeed)
	{
		// Converts the rigidbody speed from m/s to km/h: 10 m/s becomes 36.
		carSpeed = this.rigidBody.velocity.magnitude * 3.6f;
	}

	/// <summary>
	/// An indicator counts as on while its AudioSource plays, and its emission keyword is switched
	/// alongside. Turning left switches the right light off, records in turnRightTemp whether it
	/// was on and stops its pending blink; the left light then comes on unless it is already lit or
	/// the start-up impulse is running.
	/// </summary>
	private void OnTurnLeft(bool isTurning)
	{
		if (this.debugInfoMode)
		{
			Debug.Log("Vehicle is turning left.");
		}
		if (isTurning)
		{
			if (this.turnRightLight != null)
			{
				if (this.turnRightLight.GetComponent<AudioSource>().isPlaying)
				{
					this.turnRightTemp = true;
					if (this.turnRightBlinking != null) base.StopCoroutine(this.turnRightBlinking);
				}
				else
				{
					this.turnRightTemp = false;
				}
				this.turnRightLight.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
				this.turnRightLight.GetComponent<AudioSource>().loop = false;
				this.turnRightLight.GetComponent<AudioSource>().Stop();
			}
			if (this.turnLeftLight != null && !this.turnLeftLight.GetComponent<AudioSource>().isPlaying && !this.initialImpulse)
			{
				this.turnLeftLight.GetComponent<Renderer>().material.EnableKeyword("_EMISSION");
				this.turnLeftLight.GetComponent<AudioSource>().loop = true;
				this.turnLeftLight.GetComponent<AudioSource>().Play();
			}
			return;
		}
		// On release, a right indicator that was interrupted is resumed through LightBlinking,
		// which relights it after blinkDeltaTime; the left light then goes off.
		if (this.turnRightTemp)
		{
			this.turnRightTemp = false;
			if (this.turnRightLight != null)
			{
				this.turnRightBlinking = base.StartCoroutine(this.LightBlinking(this.turnRightLight, this.blinkDeltaTime));
			}
		}
		if (this.turnLeftLight != null)
		{
			this.turnLeftLight.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
			this.turnLeftLight.GetComponent<AudioSource>().loop = false;
			this.turnLeftLight.GetComponent<AudioSource>().Stop();
		}
	}

	/// <summary>
	/// Mirrors OnTurnLeft with the sides swapped, except that the right light is lit even while the
	/// start-up impulse runs.
	/// </summary>
	private void OnTurnRight(bool isTurning)
	{
		if (this.debugInfoMode)
		{
			Debug.Log("Vehicle is turning right.");
		}
		if (isTurning)
		{
			if (this.turnLeftLight != null)
			{
				if (this.turnLeftLight.GetComponent<AudioSource>().isPlaying)
				{
					this.turnLeftTemp = true;
					if (this.turnLeftBlinking != null) base.StopCoroutine(this.turnLeftBlinking);
				}
				else
				{
					this.turnLeftTemp = false;
				}
				this.turnLeftLight.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
				this.turnLeftLight.GetComponent<AudioSource>().loop = false;
				this.turnLeftLight.GetComponent<AudioSource>().Stop();
			}
			if (this.turnRightLight != null && !this.turnRightLight.GetComponent<AudioSource>().isPlaying)
			{
				this.turnRightLight.GetComponent<Renderer>().material.EnableKeyword("_EMISSION");
				this.turnRightLight.GetComponent<AudioSource>().loop = true;
				this.turnRightLight.GetComponent<AudioSource>().Play();
			}
			return;
		}
		if (this.turnLeftTemp)
		{
			this.turnLeftTemp = false;
			if (this.turnLeftLight != null)
			{
				this.turnLeftBlinking = base.StartCoroutine(this.LightBlinking(this.turnLeftLight, this.blinkDeltaTime));
			}
		}
		if (this.turnRightLight != null)
		{
			this.turnRightLight.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
			this.turnRightLight.GetComponent<AudioSource>().loop = false;
			this.turnRightLight.GetComponent<AudioSource>().Stop();
		}
	}

	/// <summary>
	/// Waits blinkingTiming seconds and then flips the light once: on if its audio is silent, off
	/// if it is playing. blinking stays true during the wait so Accell can stop the coroutine, and
	/// nothing repeats the toggle.
	/// </summary>
	private IEnumerator LightBlinking(GameObject blinkingLight, float blinkingTiming)
	{
		this.blinking = true;
		yield return new WaitForSeconds(blinkingTiming);
		Renderer component = blinkingLight.GetComponent<Renderer>();
		AudioSource component2 = blinkingLight.GetComponent<AudioSource>();
		if (!component2.isPlaying)
		{
			component.material.EnableKeyword("_EMISSION");
			component2.loop = true;
			component2.Play();
		}
		else
		{
			component.material.DisableKeyword("_EMISSION");
			component2.loop = false;
			component2.Stop();
		}
		this.blinking = false;
		yield break;
	}

	/// <summary>
	/// Public route to the right-turn handler for callers outside the class.
	/// </summary>
	public void OnTurningRight(bool isTurning)
	{
		this.OnTurnRight(isTurning);
	}

	private void Brake(float brakeInput, float deltaTime, float speed)
	{
		// Above 0.07 the car is pushed back by brakeForce times deltaTime. The lerp below then
		// always moves it breakSlideCoefficient units further back, because it runs toward a point
		// one unit behind: a coefficient of 0.25 moves it 0.25.
		if (speed > 0.07f)
		{
			this.nextPosition = this.nextPosition - base.transform.forward * this.brakeForce * deltaTime;
		}
		this.nextPosition = Vector3.Lerp(this.nextPosition, this.nextPosition + base.transform.forward.normalized * -1f, this.breakSlideCoefficient);
	}

	private void Accell(float aceleration, float deltaTime)
	{
		float num = this.VelocityFactor;
		// The velocity change from the acceleration is scaled by VelocityFactor and added along
		// the forward axis.
		this.velocityDelta = this.CalculateVelocityDeltaFromAceleration(aceleration, deltaTime) * num;
		this.nextPosition = this.nextPosition + base.transform.forward * this.velocityDelta * deltaTime;
		// Previous minus current velocity, divided by the frame time, so this is positive while
		// the car slows down.
		this.accelerationDelta = (this.accelerationPrev - this.rigidBody.velocity) / Time.deltaTime;
		this.accelerationPrev = this.rigidBody.velocity;
		// While initialImpulseMagnitude is above 0, it is counted down by deltaTime per call. When
		// the extra vehicle flag checked here is set, both indicators are kept lit, and any
		// pending blink is stopped first.
		if (this.initialImpulse)
		{
			if (this.initialImpulseMagnitude > 0f)
			{
				Vector3 position = this.myTransform.position;
				Vector3 vector = Vector3.zero;
				Ray ray = new Ray(this.myTransform.position + this.myTransform.forward * 1.25f, -this.myTransform.up);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 5f, this.trafficAI.groundMask))
				{
					vector = raycastHit.point + (2f + this.snapiness * 2f) * raycastHit.normal;
					position = Vector3.SmoothDamp(this.transform.position, vector, ref this.smoothDampVelocity, this.snapiness);
				}
				else
				{
					vector = this.transform.position;
					position = this.transform.position;
				}
				this.initialImpulseMagnitude -= deltaTime;
				if (this.turnLeftLight && this.toyota)
				{
					if (this.blinking)
					{
						if (this.turnLeftBlinking != null) base.StopCoroutine(this.turnLeftBlinking);
						this.blinking = false;
					}
					if (!this.turnLeftLight.GetComponent<AudioSource>().isPlaying)
					{
						this.turnLeftLight.GetComponent<Renderer>().material.EnableKeyword("_EMISSION");
						this.turnLeftLight.GetComponent<AudioSource>().loop = true;
						this.turnLeftLight.GetComponent<AudioSource>().Play();
					}
				}
				if (this.turnRightLight && this.toyota)
				{
					if (this.blinking)
					{
						if (this.turnRightBlinking != null) base.StopCoroutine(this.turnRightBlinking);
						this.blinking = false;
					}
					if (!this.turnRightLight.GetComponent<AudioSource>().isPlaying)
					{
						this.turnRightLight.GetComponent<Renderer>().material.EnableKeyword("_EMISSION");
						this.turnRightLight.GetComponent<AudioSource>().loop = true;
						this.turnRightLight.GetComponent<AudioSource>().Play();
					}
				}
			}
			else
			{
				// Once the countdown reaches zero or below, the gear goes forward, the magnitude
				// is clamped to 0, lit indicators are switched off under the same flag, and the
				// impulse ends.
				this.gear = 1;
				this.initialImpulseMagnitude = 0f;
				if (this.turnLeftLight && this.turnLeftLight.GetComponent<AudioSource>().isPlaying && this.toyota)
				{
					this.turnLeftLight.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
					this.turnLeftLight.GetComponent<AudioSource>().loop = false;
					this.turnLeftLight.GetComponent<AudioSource>().Stop();
				}
				if (this.turnRightLight && this.turnRightLight.GetComponent<AudioSource>().isPlaying && this.toyota)
				{
					this.turnRightLight.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
					this.turnRightLight.GetComponent<AudioSource>().loop = false;
					this.turnRightLight.GetComponent<AudioSource>().Stop();
				}
				this.initialImpulse = false;
			}
		}
		// Every call resets the vertical smoothing velocity to smoothDampVelocity_Y (0.05) and
		// keeps x and z.
		this.smoothDampVelocity = new Vector3(this.smoothDampVelocity.x, this.smoothDampVelocity_Y, this.smoothDampVelocity.z);
	}

	/// <summary>
	/// Adds steer to the accumulated angle, held within plus or minus 10 degrees, and builds
	/// globalRotation as the current world rotation with that yaw added; the transform itself is
	/// not moved here.
	/// </summary>
	private void SetSteering(float steer)
	{
		Vector3 eulerAngles = this.myTransform.eulerAngles;
		this.steeringAngle = Mathf.Clamp(this.steeringAngle + steer, -10f, 10f);
		this.globalRotation = Quaternion.Euler(eulerAngles.x, eulerAngles.y + this.steeringAngle, eulerAngles.z);
	}

	private void turnRight()
	{
		this.OnTurnRight(true);
	}

	private void turnLeft()
	{
		this.OnTurnLeft(true);
	}

	/// <summary>
	/// Divides acceleration times step by 0.014, so acceleration 1 over 0.02 s gives about 1.43.
	/// Infinite results, and NaN (the only value unequal to itself), come back as 0.
	/// </summary>
	private float CalculateVelocityDeltaFromAceleration(float aceleration, float deltaTime)
	{
		float num = 0.014f;
		float num2 = aceleration * deltaTime / num;
		if (num2 > float.MaxValue || num2 < -3.4028235E+38f || num2 != num2)
		{
			return 0f;
		}
		return num2;
	}

	private float CalculateTorqueFromAceleration(float aceleration)
	{
		float mass = this.rigidBody.mass;
		// 50 over the mass, times the acceleration and the x scale: mass 1000, acceleration 2 and
		// scale 1 give 0.1.
		return 50f / mass * aceleration * this.rigidBody.transform.localScale.x;
	}

	/// <summary>
	/// Copies a wheel collider's pose to its visual wheel, converting the position into the
	/// parent's space when there is one. Only the height is taken: it drops at once but rises by 10
	/// percent of the gap per call, so at 0.5 with the collider at 0.7 the next height is 0.52. The
	/// rotation is copied in world space.
	/// </summary>
	public void ApplyLocalPositionToVisuals(WheelCollider collider, Transform visualWheel, bool flipVisuals)
	{
		Vector3 position;
		Quaternion localRotation;
		collider.GetWorldPose(out position, out localRotation);
		if (visualWheel.parent != null)
		{
			position = visualWheel.parent.InverseTransformPoint(position);
		}
		Vector3 localPosition = visualWheel.localPosition;
		if (position.y < localPosition.y)
		{
			localPosition.y = position.y;
		}
		else
		{
			float num = 0.1f;
			localPosition.y = Mathf.Lerp(localPosition.y, position.y, num);
		}
		visualWheel.localPosition = localPosition;
		visualWheel.rotation = localRotation;
		if (flipVisuals)
		{
			// flipVisuals adds 180 degrees about z after the world rotation has been copied.
			Vector3 eulerAngles = visualWheel.eulerAngles;
			eulerAngles.z += 180f;
			visualWheel.eulerAngles = eulerAngles;
		}
	}

	/// <summary>
	/// Without ground contact nothing changes. Sideways slip beyond 0.2 either way sets slip;
	/// otherwise slip is cleared and skidFxTemp is reset to 0. While drifting, non-tractor cars
	/// also add each grounded wheel whose name lacks Forw to the skid totals.
	/// </summary>
	public void DetectWheelSlip(WheelCollider wheelCollider)
	{
		WheelHit wheelHit;
		if (wheelCollider.GetGroundHit(out wheelHit))
		{
			if (!this.tractor && this.drift && !wheelCollider.name.Contains("Forw"))
			{
				this.currentSkiddingCoefficient = wheelHit.sidewaysSlip;
				this.currentVehicleSpeed = this.rigidBody.velocity.magnitude * 9f;
				this.currentSkiddedwheels++;
				this.totalSkiddingCoefficient += this.currentSkiddingCoefficient;
			}
			if (wheelHit.sidewaysSlip > 0.2f || wheelHit.sidewaysSlip < -0.2f)
			{
				this.slip = true;
				return;
			}
			this.slip = false;
			this.skidFxTemp = 0;
		}
	}

	/// <summary>
	/// Assigned in both OnEnable and Start; the event subscriptions use the OnEnable copy.
	/// </summary>
	private TSTrafficAI trafficAI;

	/// <summary>
	/// Chooses the wheel setup in Start, the routing in OnAIUpdate and the branch taken in Update.
	/// </summary>
	public TrafficCarType typeOfVehicle;

	/// <summary>
	/// Replaced in Start by the child named COM.
	/// </summary>
	public Transform COM;

	public bool debugInfoMode;

	[Tooltip("Increase this parameter untill the vehicle find the precise ground level.")]
	public float deltaFactor;

	private Vector3 accelerationPrev;

	private Vector3 accelerationDelta;

	/// <summary>
	/// Change this through ChangeToBasicPhysics so the rigidbody's kinematic flag follows it.
	/// </summary>
	public bool basicPhysics;

	public float basicPhysicsLinearSpeed;

	public float basicPhysicsBrakeForce;

	public float basicPhysicsTurningSpeed;

	/// <summary>
	/// Seconds left of the start-up impulse, counted down in Accell.
	/// </summary>
	public float initialImpulseMagnitude;

	[Header("Collision")]
	public bool crashed;

	private Vector3 localspeed;

	[Header("Lighting")]
	public GameObject turnRightLight;

	public GameObject turnLeftLight;

	private Transform myTransform;

	private Rigidbody rigidBody;

	public List<AxesSimplePhysicsCarWheel> wheels;

	/// <summary>
	/// Colliders of wheels 2 to 5, set only when there are six or more wheel parents.
	/// </summary>
	public WheelCollider[] tractorWheels;

	public WheelCollider[] steeringWheels;

	/// <summary>
	/// Written both by Accell and by the SimplePhysicsCar branch of Update.
	/// </summary>
	public float velocityDelta;

	/// <summary>
	/// True while a LightBlinking coroutine waits, and cleared by Accell when it stops one.
	/// </summary>
	private bool blinking;

	private float previousTime;

	private float deltaTime;

	[Header("Steering")]
	[Range(0.1f, 1f)]
	public float SteerFactor = 0.2f;

	[Range(0f, 20f)]
	public float SteerLimit = 20f;

	/// <summary>
	/// Degrees, accumulated over calls: clamped to 10 either way by SetSteering and to
	/// basicPhysicsTurningSpeed in basic movement.
	/// </summary>
	private float steeringAngle;

	[Header("Acceleration and Breaking")]
	public float VelocityFactor = 1f;

	public float BrakeFactor = 0.9f;

	[Header("Audio")]
	public TrafficCarAudioManager audioManager;

	private float basicAceleration;

	private Quaternion globalRotation;

	/// <summary>
	/// Planned position built up by Brake, Accell and the basic movement step.
	/// </summary>
	private Vector3 nextPosition;

	private Vector3 smoothDampVelocity;

	private float smoothDampVelocity_Y = 0.05f;

	/// <summary>
	/// Enables the start-up impulse in Accell and keeps OnTurnLeft from lighting the left
	/// indicator.
	/// </summary>
	private bool initialImpulse;
}
