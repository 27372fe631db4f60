/*
 * Drives a vehicle's tire, wind and impact sounds from its controller's speed, wheel slip and
 * last-touched ground material. Each Update reads that material and picks the first wheel config
 * with a matching surface type, treating the ground as Hard until one is reported. It then sets
 * the skid, rolling and wind sources through SetSource, which starts or stops each source by its
 * volume. Collisions reuse the material stored by the last Update to pick an impact config and
 * play one random clip. OnEnable fetches the controller from the same object, and every update
 * reads it.
 */
using System;
using UnityEngine;

namespace EVP
{
	public class AIMVehicleAudio : IVehicleAudio
	{
		public AIMVehicleAudio()
		{
			// Because skidRatioChangeRate is NonSerialized, saved inspector data never overwrites
			// this value; at 40 per second the skid ratio can cross its whole 0 to 1 range in
			// 0.025 s.
			skidRatioChangeRate = 40f;
		}

		private void OnEnable()
		{
			m_vehicle = GetComponent<AIM_VehicleControllerCustom>();
		}

		/// <summary>
		/// The sounds of the car on the ground it last touched (hard until it has touched any):
		/// its tires skidding and rolling, and the wind, by its speed.
		/// </summary>
		private void Update()
		{
			float speed = m_vehicle.velocityMag;
			lastImpactedGroundMaterial = m_vehicle.GetLastImpactedGroundMaterial();
			GroundMaterial.SurfaceType surface = lastImpactedGroundMaterial != null ? lastImpactedGroundMaterial.surfaceType : GroundMaterial.SurfaceType.Hard;
			// Array.Find returns the first matching config, or null when none matches or the array
			// is unset; the skid and rolling sources then keep whatever they were last set to.
			selectedWheelAudioConfig = Array.Find(wheelsV2 ?? new WheelsV2[0], w => w.surfaceType == surface);
			if (selectedWheelAudioConfig != null)
				UpdateWheels(selectedWheelAudioConfig, speed);
			if (wind != null && wind.windAudioSource != null)
			{
				// InverseLerp clamps to 0..1: with minSpeed 10, maxSpeed 50 and speed 30, t is 0.5
				// and volume is half of maxVolume; at or below minSpeed volume is 0 and SetSource
				// stops the source.
				float t = Mathf.InverseLerp(wind.minSpeed, wind.maxSpeed, speed);
				// A null clip keeps whatever clip the wind source already holds.
				SetSource(wind.windAudioSource, null, Mathf.Lerp(wind.minPitch, wind.maxPitch, t), wind.maxVolume * t);
			}
		}

		private void UpdateWheels(WheelsV2 config, float speed)
		{
			float slip = 0f;
			// The largest absolute sideways slip among grounded wheels drives the skid sound;
			// wheels without a collider or in the air add nothing, so slip stays 0 when all are
			// airborne.
			foreach (WheelData wd in new[] { m_vehicle.frontLeftWheel, m_vehicle.frontRightWheel, m_vehicle.rearLeftWheel, m_vehicle.rearRightWheel })
			{
				if (wd.tire != null && wd.tire.GetGroundHit(out WheelHit hit))
					slip = Mathf.Max(slip, Mathf.Abs(hit.sidewaysSlip));
			}
			// The ratio eases toward its target: with skidMinSlip 0.2, skidMaxSlip 0.6 and slip
			// 0.4 the target is 0.5, and a 0.01 s frame moves it at most 0.4, so it arrives on the
			// next frame.
			m_skidRatio = Mathf.MoveTowards(m_skidRatio, Mathf.InverseLerp(config.skidMinSlip, config.skidMaxSlip, slip), skidRatioChangeRate * Time.deltaTime);
			if (skidWheelAudioSource != null)
				SetSource(skidWheelAudioSource, config.skidingClip, Mathf.Lerp(config.skidMinPitch, config.skidMaxPitch, m_skidRatio), config.skidMaxVolume * m_skidRatio);
			if (rollingWheelAudioSource != null)
			{
				float t = Mathf.InverseLerp(config.rollingMinSpeed, config.rollingMaxSpeed, speed);
				// Rolling needs speed strictly above rollingMinSpeed and a skid ratio of at least
				// minSkidForRollingSound; otherwise volume 0 stops the source.
				bool rolling = speed > config.rollingMinSpeed && m_skidRatio >= config.minSkidForRollingSound;
				SetSource(rollingWheelAudioSource, config.rollingClip, Mathf.Lerp(config.rollingMinPitch, config.rollingMaxPitch, t), rolling ? Mathf.Lerp(config.rollingMinVolume, config.rollingMaxVolume, t) : 0f);
			}
		}

		/// <summary>
		/// A hit sounds one of the ground's impact clips, louder and higher the faster it is.
		/// </summary>
		private void OnCollisionEnter(Collision collision)
		{
			// The surface comes from the material stored by the last Update, not from the object
			// that was hit.
			GroundMaterial.SurfaceType surface = lastImpactedGroundMaterial != null ? lastImpactedGroundMaterial.surfaceType : GroundMaterial.SurfaceType.Hard;
			ImpactsV2 impact = Array.Find(impactsV2 ?? new ImpactsV2[0], i => i.surfaceType == surface);
			float speed = collision.relativeVelocity.magnitude;
			// Hits slower than minSpeed, or with no matching config, source or clip, stay silent.
			if (impact == null || impactsAudioSource == null || impact.ImpactClips.Length == 0 || speed < impact.minSpeed)
				return;
			float t = Mathf.InverseLerp(impact.minSpeed, impact.maxSpeed, speed);
			// The float Random.Range includes both ends, so pitch can land up to randomPitch
			// either side of the speed-based value.
			impactsAudioSource.pitch = Mathf.Lerp(impact.minPitch, impact.maxPitch, t) + UnityEngine.Random.Range(-impact.randomPitch, impact.randomPitch);
			float volume = Mathf.Lerp(impact.minVolume, impact.maxVolume, t) + UnityEngine.Random.Range(-impact.randomVolume, impact.randomVolume);
			// The int Random.Range excludes its upper bound, so the index stays within
			// ImpactClips; PlayOneShot lets overlapping hits sound together on one source.
			impactsAudioSource.PlayOneShot(impact.ImpactClips[UnityEngine.Random.Range(0, impact.ImpactClips.Length)], volume);
		}

		/// <summary>
		/// Playback follows volume: a positive volume starts a stopped source and zero or less
		/// stops it, so a source that comes back plays its clip from the start.
		/// </summary>
		private static void SetSource(AudioSource source, AudioClip clip, float pitch, float volume)
		{
			if (clip != null)
				source.clip = clip;
			source.pitch = pitch;
			source.volume = volume;
			if (volume > 0f && !source.isPlaying)
				source.Play();
			else if (volume <= 0f && source.isPlaying)
				source.Stop();
		}

		[Tooltip("AudioSource Prefab to create to atach to vehicle audio. Put a prefab you can find in the EVP folder.")]
		public AudioSource audioClipTemplate;

		[Space]
		public AIMVehicleAudio.EngineExtras engineExtras;

		[Space]
		public AudioSource skidWheelAudioSource;

		public AudioSource rollingWheelAudioSource;

		public AIMVehicleAudio.WheelsV2[] wheelsV2;

		private AIMVehicleAudio.WheelsV2 selectedWheelAudioConfig;

		[Space]
		public AudioSource impactsAudioSource;

		public AIMVehicleAudio.ImpactsV2[] impactsV2;

		[Space]
		public AudioSource hardDragAudioSource;

		public AudioSource softDragAudioSource;

		public AIMVehicleAudio.DragsV2[] dragsV2;

		[Space]
		public AIMVehicleAudio.Wind wind;

		/// <summary>
		/// Only skidRatioChangeRate gets a value in the constructor; the other NonSerialized rates
		/// stay 0 unless code sets them.
		/// </summary>
		[NonSerialized]
		public float skidRatioChangeRate;

		[NonSerialized]
		public float offroadSpeedChangeRate;

		[NonSerialized]
		public float offroadCutoutSpeed;

		[NonSerialized]
		public float dragCutoutSpeed;

		[NonSerialized]
		public float turboRatioChangeRate;

		[NonSerialized]
		public float wheelsRpmChangeRateLimit;

		private AIM_VehicleControllerCustom m_vehicle;

		private float m_engineThrottleRpm;

		private float m_engineRpmDamp;

		private float m_wheelsRpm;

		private int m_lastGear;

		/// <summary>
		/// Kept across frames and shared by the skid and rolling sounds.
		/// </summary>
		private float m_skidRatio;

		private float m_offroadSpeed;

		private float m_lastScratchTime;

		private float m_turboRatio;

		private float m_lastTurboDumpTime;

		private float m_lastThrottleInput;

		private float m_lastThrottlePressedTime;

		private WheelAudioData[] m_audioData;

		/// <summary>
		/// Written each Update and read by OnCollisionEnter; while null, both treat the ground as
		/// Hard.
		/// </summary>
		private GroundMaterial lastImpactedGroundMaterial;

		[Serializable]
		public class DragsV2
		{
			public GroundMaterial.SurfaceType surfaceType;

			public AudioClip softBodyDragAudioClip;

			public AudioClip hardBodyDragAudioClip;

			public float minSpeed;

			public float maxSpeed;

			[Range(0.2f, 5.5f)]
			public float minPitch;

			[Range(0.2f, 5.5f)]
			public float maxPitch;

			[Range(0f, 1f)]
			public float minVolume;

			[Range(0f, 1f)]
			public float maxVolume;

			[Space]
			public AudioClip scratchAudioClip;

			public float scratchRandomThreshold;

			public float scratchMinSpeed;

			public float scratchMinInterval;

			[Range(0.2f, 5.5f)]
			public float scratchMinPitch;

			[Range(0.2f, 5.5f)]
			public float scratchMaxPitch;

			[Range(0f, 1f)]
			public float scratchMinVolume;

			[Range(0f, 1f)]
			public float scratchMaxVolume;
		}

		[Serializable]
		public class EngineExtras
		{
			public AudioSource turboAudioSource;

			public float turboMinRpm;

			public float turboMaxRpm;

			[Range(0.2f, 5.5f)]
			public float turboMinPitch;

			[Range(0.2f, 5.5f)]
			public float turboMaxPitch;

			[Range(0f, 1f)]
			public float turboMaxVolume;

			public bool turboRequiresThrottle;

			[Space]
			public AudioClip turboDumpClip;

			public float turboDumpMinRpm;

			public float turboDumpMinInterval;

			public float turboDumpMinThrottleTime;

			public float turboDumpVolume;

			[Space]
			public AudioSource transmissionAudioSource;

			[Range(0f, 1f)]
			public float transmissionMaxRatio;

			[Range(0.2f, 5.5f)]
			public float transmissionMinPitch;

			[Range(0.2f, 5.5f)]
			public float transmissionMaxPitch;

			[Range(0f, 1f)]
			public float transmissionMinVolume;

			[Range(0f, 1f)]
			public float transmissionMaxVolume;
		}

		[Serializable]
		public class ImpactsV2
		{
			[Space]
			public GroundMaterial.SurfaceType surfaceType;

			/// <summary>
			/// An empty array silences impacts on this surface.
			/// </summary>
			public AudioClip[] ImpactClips;

			public float minSpeed;

			public float maxSpeed;

			[Range(0.2f, 5.5f)]
			public float minPitch;

			[Range(0.2f, 5.5f)]
			public float maxPitch;

			[Range(0f, 1f)]
			public float randomPitch;

			[Range(0f, 1f)]
			public float minVolume;

			[Range(0f, 1f)]
			public float maxVolume;

			[Range(0f, 1f)]
			public float randomVolume;
		}

		[Serializable]
		public class WheelsV2
		{
			public GroundMaterial.SurfaceType surfaceType;

			public AudioClip skidingClip;

			public float skidMinSlip;

			public float skidMaxSlip;

			[Range(0.2f, 5.5f)]
			public float skidMinPitch;

			[Range(0.2f, 5.5f)]
			public float skidMaxPitch;

			[Range(0f, 1f)]
			public float skidMaxVolume;

			[Space]
			public AudioClip rollingClip;

			/// <summary>
			/// Compared with the eased skid ratio, so 0 allows rolling at any skid.
			/// </summary>
			[Range(0f, 1f)]
			public float minSkidForRollingSound;

			public float rollingMinSpeed;

			public float rollingMaxSpeed;

			[Range(0.2f, 5.5f)]
			public float rollingMinPitch;

			[Range(0.2f, 5.5f)]
			public float rollingMaxPitch;

			[Range(0f, 1f)]
			public float rollingMinVolume;

			[Range(0f, 1f)]
			public float rollingMaxVolume;

			[Space]
			public AudioClip bumpAudioClip;

			public float bumpMinForceDelta;

			public float bumpMaxForceDelta;

			[Range(0f, 1f)]
			public float bumpMinVolume;

			[Range(0f, 1f)]
			public float bumpMaxVolume;
		}

		[Serializable]
		public class Wind
		{
			public AudioSource windAudioSource;

			public float minSpeed;

			public float maxSpeed;

			[Range(0.2f, 5.5f)]
			public float minPitch;

			[Range(0.2f, 5.5f)]
			public float maxPitch;

			[Range(0f, 1f)]
			public float maxVolume;
		}
	}
}
