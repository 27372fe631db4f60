/*
 * Emits particles at each of a vehicle's four wheels while they skid, taking the particle system
 * from the ground type given to SetParticle. Initialize_TireSmoke must run first: it stores the
 * vehicle and creates one timer state per wheel, and Update does nothing until it has run and
 * again after Deinitialize_TireSmoke. Each frame CheckWheels_V2 updates each wheel's timers and
 * hands qualifying wheels to EmitParticle_V2, which turns skid time into particle size and
 * sideways slip into alpha.
 */
using UnityEngine;

public class AIM_TireSmoke : MonoBehaviour
{
	[Header("References")]
	public EVP.VehicleController _vehicleController;

	public float maxLifetime = 6f;

	public float timeBetweenParticles = 0.1f;

	public float minParticleSize = 0.5f;

	public float maxParticleSize = 10f;

	public float maxParticleAlpha = 0.5f;

	[Range(0f, 1f)]
	public float tireVelocityRatio = 0.3f;

	[Header("Skid & Slip")]
	public float minTimeSkidingForSmoke = 1f;

	public float maxTimeSkidingForSmoke = 4f;

	public float minSlipForSmoke = 0.35f;

	public float maxSlipForSmoke = 0.75f;

	public float minAngleForLateralSliping = 15f;

	public Vector3 smokeParticlePositionOffset = new Vector3(0f, 0.2f, -0.5f);

	public WheelSmokeParticleState[] particleState;

	private Vector3 position;

	public ParticleSystem m_particles;

	public ParticleSystem m_particles_Smoke;

	public ParticleSystem m_particles_Mud;

	public ParticleSystem m_particles_Water;

	public ParticleSystem m_particles_Ice;
	public ParticleSystem m_particles_Sand;
	public ParticleSystem m_particles_Snow;

	private ParticleSystem.EmitParams m_emitParams;

	private ParticleSystem.Particle m_particle;

	private bool isEmitting;

	private void OnEnable()
	{
		// Falls back to the smoke system so that emitting works before any SetParticle call.
		if (m_particles == null)
			m_particles = m_particles_Smoke;
	}

	public void Initialize_TireSmoke(EVP.VehicleController vehicleController)
	{
		_vehicleController = vehicleController;
		// The four states are indexed in the same order as the wheel array in CheckWheels_V2:
		// front left, front right, rear left, rear right. Calling this again resets every timer.
		particleState = new WheelSmokeParticleState[4];
		for (int i = 0; i < particleState.Length; i++)
			particleState[i] = new WheelSmokeParticleState();
	}

	public void Deinitialize_TireSmoke()
	{
		_vehicleController = null;
		isEmitting = false;
	}

	private void Update()
	{
		if (_vehicleController != null)
			CheckWheels_V2();
	}

	/// <summary>
	/// A wheel smokes once it has skidded (drifting, or the car sliding sideways by more than
	/// minAngleForLateralSliping) for minTimeSkidingForSmoke: bigger the longer it skids, denser the
	/// more it slips.
	/// </summary>
	private void CheckWheels_V2()
	{
		EVP.WheelData[] wheels = { _vehicleController.frontLeftWheel, _vehicleController.frontRightWheel, _vehicleController.rearLeftWheel, _vehicleController.rearRightWheel };
		Vector3 velocity = _vehicleController.vehicleRigidbody.velocity;
		float angle = Vector3.Angle(velocity, _vehicleController.transform.forward);
		// With the default of 15, the angle must lie strictly between 15 and 165 degrees, so
		// straight driving forward or in reverse never counts as lateral. The magnitude check
		// keeps a car at rest out.
		bool lateral = velocity.magnitude > 0f && angle > minAngleForLateralSliping && angle < 180f - minAngleForLateralSliping;
		// True afterwards only if some wheel emitted during this frame.
		isEmitting = false;
		for (int i = 0; i < wheels.Length; i++)
		{
			WheelSmokeParticleState state = particleState[i];
			state.timeSinceLastParticle += Time.deltaTime;
			// A break in grounding or skidding resets the time to zero, so smoke needs an unbroken
			// skid of minTimeSkidingForSmoke.
			if (wheels[i].isGrounded && (wheels[i].driftSkidmark || lateral))
				state.timeSkiding += Time.deltaTime;
			else
				state.timeSkiding = 0f;
			// timeSinceLastParticle keeps growing while a wheel does not smoke, so the first
			// particle appears as soon as the skid threshold is reached. After that, a wheel emits
			// at most once every timeBetweenParticles seconds.
			if (state.timeSkiding < minTimeSkidingForSmoke || state.timeSinceLastParticle < timeBetweenParticles)
				continue;
			state.timeSinceLastParticle = 0f;
			wheels[i].tire.GetGroundHit(out WheelHit hit);
			// Example with the defaults: 2.5 s of skidding gives 0.5, which gives a size of 5.25.
			// Skids of 4 s or longer are clamped to 1, which gives size 10.
			float skidValue = Mathf.InverseLerp(minTimeSkidingForSmoke, maxTimeSkidingForSmoke, state.timeSkiding);
			// Example: a slip of 0.55 gives 0.5, which gives alpha 0.25. Slips below 0.35 give
			// fully transparent particles.
			float densityValue = Mathf.InverseLerp(minSlipForSmoke, maxSlipForSmoke, Mathf.Abs(hit.sidewaysSlip));
			// The offset is in the tire's local axes. The velocity is the whole body's velocity,
			// not a per-wheel velocity.
			EmitParticle_V2(wheels[i].tire.transform.TransformPoint(smokeParticlePositionOffset), velocity, skidValue, densityValue, 1);
		}
	}

	public float EmitParticle_V2(Vector3 position, Vector3 wheelVelocity, float skidValue, float densityValue, int particleCount)
	{
		this.position = position;
		float size = Mathf.Lerp(minParticleSize, maxParticleSize, skidValue);
		m_emitParams.position = position;
		m_emitParams.velocity = wheelVelocity * tireVelocityRatio;
		m_emitParams.startSize = size;
		m_emitParams.startLifetime = maxLifetime;
		m_emitParams.startColor = new Color(1f, 1f, 1f, maxParticleAlpha * densityValue);
		m_particles.Emit(m_emitParams, particleCount);
		isEmitting = true;
		return size;
	}

	/// <summary>
	/// The wheels throw what the ground under them is made of: smoke off any other ground.
	/// </summary>
	public void SetParticle(AIM_TerrainsBehaviour.TerrainType type)
	{
		switch (type)
		{
			case AIM_TerrainsBehaviour.TerrainType.MUD: m_particles = m_particles_Mud; break;
			case AIM_TerrainsBehaviour.TerrainType.WATER: m_particles = m_particles_Water; break;
			case AIM_TerrainsBehaviour.TerrainType.ICE: m_particles = m_particles_Ice; break;
			case AIM_TerrainsBehaviour.TerrainType.SAND: m_particles = m_particles_Sand; break;
			case AIM_TerrainsBehaviour.TerrainType.SNOW: m_particles = m_particles_Snow; break;
			default: m_particles = m_particles_Smoke; break;
		}
	}
}
