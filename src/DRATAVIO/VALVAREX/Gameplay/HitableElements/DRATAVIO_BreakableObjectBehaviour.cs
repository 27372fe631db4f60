namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	using UnityEngine;
	using EVP;

	/* 	
		Script to set on a prop object, handles how it should break appart
		
		Functionalities: If set, the object will detect collisions and adapt its behaviour based on what it touches.
		- Deactivate the body (mesh) by default.
		- Play a sound.
		- Activate the body (mesh) when impacted and add an explosion velocity.
	*/
	public class DRATAVIO_BreakableObjectBehaviour : MonoBehaviour
	{
		#region Variables

		//References
		public Collider myCollider;											//The collider of the prop (upper / fence)
		/// <summary>
		/// Turned off by ResetProp and back on when the prop explodes.
		/// </summary>
		public GameObject body;												//The visual asset of the prop
		public ParticleVisualsSetting[] particles;	 						//The particle effects of the prop
		public float maxCollisionSpeed = 10f;								//The relative speed at wich the prop will have the full impact of the car

		//Internals
		bool Exploded = false;												//Flag to detect if the prop is exploded or not

		//Settings
		[Header("Auto Respawn")]
		public bool autoRespawn = false;									//If set, this object is reset when a car is instantiated at least THRESHOLD_DISTANCE away from it
		/// <summary>
		/// Used both to ignore hits from far-away colliders and to decide when OnCarInstantiated
		/// resets the prop.
		/// </summary>
		public const float THRESHOLD_DISTANCE = 60f;						//Minimum distance a breakable can be before to be respawn

		[Header("Particle Settings")]
		public float minimunMaxParticleVelocity = 0.1f;						//The lowest speed the particles will have when burst out
		public float maximumMaxParticleVelocity = 1.0f;						//The higher speed the particles will have when burst out
		public bool changeParticleColor = false;							//If set, It will use the color of the road edges to paint the particles coming from it
		[Header("Particle Parent")]
		public Transform particleSystemParent;								//Set the parent let's say "Gameplay_Elements" to avoid childrening all the walls elements insie each other
		/// <summary>
		/// Not read by any of the shown code.
		/// </summary>
		public bool reposition_active = false;
		public bool reposition_rotation_active = false;

		//Values that multiplies the impact of the hit depending on the surface type
		private float speedImpact = 1f;
		#endregion






		#region Unity Callbacks
		/// <summary>
		/// Runs before Start, so the particles get the prop material while they are still children
		/// of this object and GetComponentsInChildren can find them.
		/// </summary>
		private void Awake()
		{
			//Change Particle Color
			if (changeParticleColor)
				ChangeColor();
		}

		/// <summary>
		/// ResetProp runs before the particles are re-parented, so every emitter is reset while the
		/// prop is still whole.
		/// </summary>
		private void Start()
		{
			//Set the default values for the prop
			ResetProp();

			//Parent the particles to a path different from Disturbutor_Proxy, so it can be used as a dummy, to instanciate cars on it.
			if (particles != null && particles.Length > 0)
			{
				for (int i = 0; i < particles.Length; i++)
				{
					// After this the particles are no longer children of the prop, so a later
					// GetComponentsInChildren call will not find them.
					particles[i].transform.SetParent(particleSystemParent);
					particles[i].transform.localPosition = Vector3.zero;
				}
			}
		}

		/// <summary>
		/// Subscribing here and unsubscribing in OnDisable keeps a disabled prop from being reset,
		/// and keeps a destroyed one from staying on the static event.
		/// </summary>
		private void OnEnable()
		{
			//Subscribe the event that reset the state for the car.
			DRATAVIO_SoundEventHandler.onCarWasInstantiated += OnCarInstantiated;
		}

		private void OnDisable()
		{
			//UnSubscribe the event that reset the state for the car.
			DRATAVIO_SoundEventHandler.onCarWasInstantiated -= OnCarInstantiated;
		}

		//Collision with a GameObject    
		protected virtual void OnTriggerEnter(Collider other)
		{
			//Check if it is already exploded
			if (Exploded) return;

			//Set the stuff we need, get the parent: "Proxy"
			Transform narrowPhaseParent = other.transform.parent;

			//Extract the Rigidbody
			Rigidbody otherRigidBody = other.GetComponent<Rigidbody>();

			//Extract the reference to the proxy
			DRATAVIO_SurfaceDetector surfDetector = narrowPhaseParent.GetComponent<DRATAVIO_SurfaceDetector>();

			//Distance to the hitting object
			float dist_ = Vector3.Distance(transform.position, other.transform.position);

			//If other is a car, which is the colider of the hitting cars
			if (other.gameObject.CompareTag("ExplodableProp"))
			{
				//Set the ExplosionSetting to default
				for (int i = 0; i < particles.Length; i++)
				{
					// Every emitter gets fresh settings on each hit, so values from an earlier hit
					// never carry over.
					particles[i].settings = new VisualsSetting();
				}

				//Check the surface detector
				if (surfDetector != null)
				{
					//Cache the reference fo the surface of the proxy
					var curSurface = surfDetector.GetCurrentTerrain();

					//Multiply the impact by the speed Impact of the surface of the proxy
					speedImpact = curSurface.surfaceImpact;

					//Set the settings values based on the _impact of the car

					//Linearly Interpolation between the two minimum
					float impact_ = 0;
					// A collider without a Rigidbody leaves impact_ at 0 and never explodes the
					// prop.
					if (otherRigidBody != null)
					{
						//Cache the speed of the hitting car
						float impactSpeed = BrireVio.Utils.Conversor.FromMSToKmH(otherRigidBody.velocity.magnitude);

						// Impact example: with surfaceImpact 1, maxCollisionSpeed 10 and a car at 100 km/h,
						// 1 * 100 / 10 = 10. That value is then clamped to the range from
						// minimunMaxParticleVelocity to 10.
						for (int i = 0; i < particles.Length; i++)
						{
							//Set impact
							impact_ = speedImpact * impactSpeed / maxCollisionSpeed;
							//Minimun
							impact_ = Mathf.Clamp(impact_, minimunMaxParticleVelocity, 10);

							//Lerp VertPos to ExplosionDirection
							Vector3 _direction_ = body.GetComponent<Transform>().position - other.transform.position;
							particles[i].UpdateHit(_direction_);
							//Check the damperSettings
							AIM_VehicleControllerCustom m_data = other.GetComponentInParent<AIM_VehicleControllerCustom>();
							if (m_data != null)
							{
								// The damping and multipliers come from the car's controller. When
								// the car has no controller, the emitter keeps its previous
								// damping and multipliers.
								particles[i].UpdateDamping(m_data.dampingX, m_data.dampingY, m_data.dampingZ);
								particles[i].UpdateMultipliers(m_data.multiplierX, m_data.multiplierY, m_data.multiplierZ);
							}

							//Set the settings after settle the level of impact
							particles[i].settings.maxParticleVelocity = Mathf.Lerp(minimunMaxParticleVelocity, maximumMaxParticleVelocity, impact_ / ParticleVisualsSetting.HugeSetting.maxParticleVelocity);

							// This logs once for each emitter on every hit.
							Debug.Log($"{particles[i].settings.maxParticleVelocity}: {impact_}: {ParticleVisualsSetting.HugeSetting.maxParticleVelocity}");
						}

						//Body
						Transform getChild0 = transform.GetChild(0);

						//Check the distance
						if (dist_ < THRESHOLD_DISTANCE && getChild0.gameObject.activeSelf)
						{
							//Play the explosions effect (Sound + Particle + SetVelocity)
							PlayExplosionEffect();

							//Set the flag to true to avoid hitting it again
							Exploded = true;
						}
					}

				}

			}
		}

		//Collision with a GameObject    
		protected virtual void OnTriggerExit(Collider other)
		{
			// impact is always zero, so the magnitude check below always passes.
			Vector3 impact = Vector3.zero;
			//If other is a car, which is the colider of the hitting cars
			if (other.gameObject.CompareTag("Detachable"))
			{
				// This clears the stored hit direction on every emitter when a "Detachable"
				// collider leaves the trigger.
				if (particles.Length > 0 && impact.magnitude <= 1)
				{
					for (int i = 0; i < particles.Length; i++)
					{
						particles[i].UpdateHit(Vector3.zero);
					}
				}
			}
		}
		#endregion



		#region Methods
		/// <summary>
		/// The context menu entry lets the explosion be tested in the editor without a car.
		/// </summary>
		[ContextMenu("SetExplosionEffect")]
		public void PlayExplosionEffect()
		{
			//Activate the prop body
			body.SetActive(true);

			//Emit Particle
			if (particles != null)
			{
				// Each emitter that has a sound configuration raises its own sound event, so
				// several emitters play several sounds.
				for (int emitter = 0; emitter < particles.Length; emitter++)
				{
					if (particles[emitter].soundConfiguration != null)
					{
						DRATAVIO_SoundEventHandler.RaiseBreakablePropPlayImpactSoundFX(particles[emitter].soundConfiguration);
					}
					particles[emitter].Emit();
				}
			}
		}

		/// <summary>
		/// Used both at Start and when respawning. It hides the body, resets every emitter and
		/// re-arms the prop for the next hit.
		/// </summary>
		public void ResetProp()
		{
			//Deactivate the prop body
			body.SetActive(false);

			//Deactivate the Particle
			for (int i = 0; i < particles.Length; i++)
				particles[i].Reset();

			//Set the flag to false
			Exploded = false;
		}

		/// <summary>
		/// The collider's material is shared with the particle renderers. Accessing .material
		/// creates a per-renderer instance of it.
		/// </summary>
		public void ChangeColor()
		{
			//Get the renderer reference from the prop;
			MeshRenderer myRenderer = myCollider.GetComponent<MeshRenderer>();

			//Check if the mesh render exists
			if (myRenderer != null)
			{
				//Extract the Material reference
				Material myMaterial = myCollider.GetComponent<MeshRenderer>().material;

				//get all the material references
				ParticleVisualsSetting[] myParticles = GetComponentsInChildren<ParticleVisualsSetting>();

				//Lop through all the particles and assign them a new material = same as prop
				for (int i = 0; i < myParticles.Length; i++)
				{
					//Get the render reference
					Renderer particleRenderer = myParticles[i].GetComponent<Renderer>();

					//Assign new material
					if (particleRenderer != null)
						particleRenderer.sharedMaterial = myMaterial;
				}
			}
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so an inactive first child resets the prop even when
		/// autoRespawn is off.
		/// </summary>
		private void OnCarInstantiated(Transform car)
		{
			//Body
			Transform getChild0 = transform.GetChild(0);

			//Check the distance
			if (autoRespawn && Vector3.Distance(this.transform.position, car.transform.position) >= THRESHOLD_DISTANCE || getChild0.gameObject.activeSelf == false)
			{
				//Call reset only if its needed.
				ResetProp();
			}
		}
		#endregion
	}
}
