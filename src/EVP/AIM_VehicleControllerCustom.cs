/*
 * Extends the vehicle controller with driver-aid switches, a grounded-wheel count, a one-step
 * pause of tire forces and forwarding of collisions to a child particle component. Start captures
 * the handling bias, tire friction and brake force as baselines. The traction control and ABS
 * setters recompute from those baselines, not from the current values, so repeated toggles do not
 * compound. FixedUpdate runs the base physics step, then recounts grounded wheels and clears the
 * pause flag. The ground material resolved by the base cache update is kept so callers can read
 * the most recent one.
 */
using System;
using UnityEngine;
namespace EVP
{
	public class AIM_VehicleControllerCustom : VehicleController
	{
		public void EnterLooop()
		{
			InsideLoop = true;
		}
		public void ExitLoop()
		{
			InsideLoop = false;
		}
		protected virtual void Start()
		{
			// Particle and tire-effect lookups may find nothing; the VFX initialisation below and
			// each collision handler check for null before using them.
			carParticles = GetComponentInChildren<CarParticles>();
			vehicleTireEffects = GetComponent<VehicleTireEffects>();
			AIM_TireAdditionalVFX tireAdditionalVFX = GetComponentInChildren<AIM_TireAdditionalVFX>();
			if (tireAdditionalVFX != null && vehicleTireEffects != null)
				tireAdditionalVFX.Initialize_TireAdditionalVFX(this, vehicleTireEffects.tireWidth);
			// Baselines must be captured here, before any setter runs; a setter called earlier
			// would compute from zero, e.g. Set_ABS(false) would set maxBrakeForce to 0.
			handlingBiasOriginalValue = handlingBias;
			originalTire = tireFriction;
			originalTireBalance = frictionBalance;
			maxBrakeForceOriginalValue = maxBrakeForce;
		}
		protected override void FixedUpdate()
		{
			base.FixedUpdate();
			// Recounted from zero each step from the four wheels' grounded state as left by the
			// base step, so the value is always between 0 and 4.
			numWheelsGrounded = 0;
			foreach (WheelData wd in new[] { frontLeftWheel, frontRightWheel, rearLeftWheel, rearRightWheel })
			{
				if (wd.isGrounded)
					numWheelsGrounded++;
			}
			// Cleared only after the base step, so a pause requested between steps stays in force
			// through the whole of the next base step and then lapses.
			pauseWheelForces = false;
		}
		protected virtual void AntiPitchCustom()
		{
		}
		protected override void OnCollisionEnter(Collision collision)
		{
			// Collision events go only to the particle component; without one they are ignored.
			if (carParticles != null)
				carParticles.CollisionEnter(collision);
		}
		protected override void OnCollisionStay(Collision collision)
		{
			if (carParticles != null)
				carParticles.CollisionStay(collision);
		}
		protected void OnCollisionExit(Collision collision)
		{
			if (carParticles != null)
				carParticles.CollisionExit(collision);
		}
		public GroundMaterial GetLastImpactedGroundMaterial()
		{
			return lastGroundMaterial;
		}
		protected override void ApplyTireForces(WheelData wd)
		{
			// While paused, this wheel receives no tire force for this call.
			if (!pauseWheelForces)
				base.ApplyTireForces(wd);
		}
		/// <summary>
		/// The tires apply no force on the next physics step.
		/// </summary>
		public void PauseWheelForces()
		{
			pauseWheelForces = true;
		}
		protected virtual void AdjustRollingResistance()
		{
		}
		/// <summary>
		/// Without traction control the rear slides out more easily: the handling bias moves by
		/// handlingBiasChange_TC_Off and the tires lose tireFrictionChange_TC_Off of their grip.
		/// </summary>
		public void Set_TractionControl(bool activate)
		{
			// Example: a bias of 0.5 with a change of 0.1 gives 0.55 with TC off, and friction 1.0
			// with the default change of 0.33 gives 0.67; turning TC on restores the Start values
			// exactly.
			handlingBias = activate ? handlingBiasOriginalValue : handlingBiasOriginalValue + handlingBiasChange_TC_Off;
			tireFriction = activate ? originalTire : originalTire * (1f - tireFrictionChange_TC_Off);
		}
		public void Set_ESP(bool activate)
		{
			ESP_state = activate;
			// Swaps the steering limit between the two serialized values, 10 on and 35 off with
			// the defaults.
			maxSteerAngle = activate ? steeringLimit_ESP_On : steeringLimit_ESP_Off;
		}
		/// <summary>
		/// With ABS the brakes grip at brakeForceChange of their full force, so the wheels do not lock.
		/// </summary>
		public void Set_ABS(bool activate)
		{
			// With the default brakeForceChange of 0.5, a baseline of 1000 becomes 500 with ABS on
			// and 1000 with it off.
			maxBrakeForce = activate ? maxBrakeForceOriginalValue * brakeForceChange : maxBrakeForceOriginalValue;
		}
		protected override void UpdateGroundMaterialCached(PhysicMaterial colliderMaterial, ref PhysicMaterial cachedMaterial, ref GroundMaterial groundMaterial)
		{
			base.UpdateGroundMaterialCached(colliderMaterial, ref cachedMaterial, ref groundMaterial);
			// Stores whatever the base resolved, so the getter returns the material from the
			// latest call, whichever wheel made it.
			lastGroundMaterial = groundMaterial;
		}
		[ContextMenu("ReposCallipers")]
		public void ReposCallipers()
		{
		}
		protected bool InsideLoop;
		public int numWheelsGrounded;
		public AIM_TerrainsBehaviour.TerrainType terrainType;
		/// <summary>
		/// How the particles of a prop this car breaks are damped and scaled, per axis.
		/// </summary>
		public float dampingX, dampingY, dampingZ;
		public float multiplierX = 1f, multiplierY = 1f, multiplierZ = 1f;
		protected float airTimeAntiRoll = 0.2f;
		[Range(0f, 6f)]
		public float antiPitchValue = 3f;
		[Range(0f, 1f)]
		public float rampFriction = 0.7f;
		[Range(0f, 1f)]
		public float rampFrictionDotClamp = 0.8f;
		public float suspensionCompresionBoostFactor;
		[Header("--Tire Balance")]
		[Range(0f, 0.25f)]
		public float sidewaysForceSpeedUp;
		[Range(0f, 1f)]
		public float tireFrictionSpeedUpMultiplier = 1f;
		[Range(0f, 6f)]
		public float tireBalanceSum = 2f;
		[Header("--Handling Bias")]
		[Range(0f, 1f)]
		public float sidewaysForceTurning = 1f;
		[Range(0f, 1f)]
		public float tireFrictionTurningMultiplier = 1f;
		public bool instantTireBalance;
		[Header("--Friction")]
		[Range(0f, 6f)]
		public float normalResistance = 1f;
		[Range(0f, 6f)]
		public float turnResistance;
		[Header("Turn Resistance Help")]
		public float topSpeedHelp = 0.2f;
		public float multiplierHelp = 4f;
		[Header("--Handling Bias Options")]
		public float TireBalanceChangeWhileTurningRate = 0.33f;
		public float HandlingBiasChangeWhileTurningRate_SmallCorrections = 0.33f;
		public float HandlingBiasMaxChangeWhileTurning_SmallCorrections = 0.02f;
		[Header("Handling Bias while Handbraking")]
		public bool changeBrakeBalanceWhileHandBrake;
		public float handbrakeTurnMagnitudeHelper;
		private float handBrakeTurnIncrement;
		public bool isElectricMotor;
		/// <summary>
		/// Fraction of the baseline brake force kept while ABS is on.
		/// </summary>
		public float brakeForceChange = 0.5f;
		private float maxBrakeForceOriginalValue;
		public float maxDriveSlipChange = 2f;
		private float maxDriveSlipOriginalValue;
		public float pushHelper_TC_Off;
		public float pushHelper_TC_On;
		public float pushHelperForward_TC_Off;
		public float handlingBiasChange_TC_Off;
		private float handlingBiasOriginalValue;
		private float tractionControlRatioOriginalValue;
		private float _handlingBiasChangeWithSteerInput;
		/// <summary>
		/// Fraction of grip removed while traction control is off; a value of 1 would leave zero
		/// tire friction.
		/// </summary>
		public float tireFrictionChange_TC_Off = 0.33f;
		private float originalTire;
		private float originalTireBalance;
		private float originalBrakeBalance;
		private float originalSteeringLimit;
		[Header("--Electronic Stability Programme")]
		[Range(1f, 25f)]
		public float steeringLimit_ESP_On = 10f;
		[Range(1f, 60f)]
		public float steeringLimit_ESP_Off = 35f;
		private bool ESP_state;
		private CarParticles carParticles;
		private float turningCount;
		private float turningCount_Test;
		private bool pauseWheelForces;
		private GroundMaterial lastGroundMaterial;
		[Header("---- EVP GT Version ----")]
		[Header("--Recommended values for the sliders")]
		private VehicleTireEffects vehicleTireEffects;
		[Header("------- Collisions Upgrade --------")]
		[Header("--Slow Car Collision Fix")]
		public float collisionHeightLimit = 1f;
		public bool ice;
	}
}
