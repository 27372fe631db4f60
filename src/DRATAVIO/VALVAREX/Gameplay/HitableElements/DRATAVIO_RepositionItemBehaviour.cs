namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	using System.Collections;
	using UnityEngine;
	using EVP;

	/// <summary>
	/// Puts a prop back near its original pose once its first child is inactive and the car is at
	/// least minimunDistanceToRespawn away.
	/// </summary>
	public class DRATAVIO_RepositionItemBehaviour : MonoBehaviour
	{

		#region Variables
		public GameObject carReference;
		/// <summary>
		/// This distance is compared with the distance between this object and carReference.
		/// </summary>
		public float minimunDistanceToRespawn = 100f;
		public float secondsToRefresh = 4f;
		[Header("Activate Colliders")]
		public AIM_ActivateCollidersOnHit activateColliersOnHit;
		//Flag to detect the _goodAsNewContoller
		private bool conditionFlag_goodAsNew = false;
		//Original pos, rot
		private Vector3 originalGlobalPosition;
		/// <summary>
		/// Position and rotation are captured in Awake, before any physics can move the prop.
		/// </summary>
		private Quaternion originalGlobalRotation;
		private Rigidbody rb;
		public Transform COM;
		/// <summary>
		/// The particle effect associated to the repositioning the prop.
		/// </summary>
		public ParticleSystem particleEffect;
		#endregion


		#region Unity Callbacks

		private void Awake()
		{
			//Get rigidbody component
			rb = GetComponent<Rigidbody>();

			//Store the original pose
			originalGlobalPosition = this.transform.position;
			originalGlobalRotation = this.transform.rotation;
		}

		// Use this for initialization
		private void Start()
		{
			//Start the coroutine in charge of reposition the prop when it need it.
			StartCoroutine(this.CheckRepositionCondition());

			//Check for the COM reference
			if (rb != null && COM != null)
			{
				// centerOfMass takes a local-space value, so the COM transform is expected to be a
				// direct child of this object.
				rb.centerOfMass = COM.localPosition;
			}
		}


		private void OnCollisionEnter(Collision collision)
		{
			//Body
			Transform getChild0 = this.transform.GetChild(0);

			//Check for car reference
			if (Vector3.Distance(this.transform.position, carReference.transform.position) >= minimunDistanceToRespawn && getChild0.gameObject.activeSelf == false)
			{
				//Call the repositioning function!
				RepositionObject();
			}
		}
		/// <summary>
		/// This is the same check as in OnCollisionEnter, so trigger colliders can also cause a
		/// reposition.
		/// </summary>
		private void OnTriggerEnter(Collider collider)
		{
			//Body
			Transform getChild0 = this.transform.GetChild(0);

			//Check for car reference
			if (Vector3.Distance(this.transform.position, carReference.transform.position) >= minimunDistanceToRespawn && getChild0.gameObject.activeSelf == false)
			{
				//Call the repositioning function!
				RepositionObject();
			}
		}

		/// <summary>
		/// Polls every secondsToRefresh seconds for as long as this component stays enabled.
		/// </summary>
		IEnumerator CheckRepositionCondition()
		{
			while (true)
			{
				//Wait a couble of seconds 
				yield return new WaitForSeconds(secondsToRefresh);

				//Set the condition for bool
				conditionFlag_goodAsNew = false;

				//Body
				Transform getChild0 = this.transform.GetChild(0);

				//Check for car reference
				if (Vector3.Distance(this.transform.position, carReference.transform.position) >= minimunDistanceToRespawn && getChild0.gameObject.activeSelf == false)
				{
					//Call the repositioning function!
					RepositionObject();
				}
			}
		}

		/// <summary>
		/// The first child is activated first, so the activeSelf check fails and the prop is not
		/// repositioned again until that child is inactive once more.
		/// </summary>
		private void RepositionObject()
		{
			//Body
			Transform getChild0 = this.transform.GetChild(0);

			//Activate the body
			getChild0.gameObject.SetActive(true);

			//Deactivate trigger so I remove the ghost effect!
			if (activateColliersOnHit)
				activateColliersOnHit.ActivateColliders(false);

			//Play the particle effect
			if (particleEffect)
				particleEffect.Play();

			//Create a random vector3 for the random reposition
			Vector3 randomVector3 = Random.insideUnitSphere * 4.8f;

			//Remove some randomize values
			randomVector3.x = 0;
			// x is zeroed and y is fixed at 2.45, so only z keeps a random offset of up to 4.8
			// units.
			randomVector3.y = 2.45f;

			//Randomize the position - Reset position to the god original one
			this.transform.position = originalGlobalPosition + randomVector3;

			//Set rotation to the original prefab position
			this.transform.rotation = originalGlobalRotation;

		}
		#endregion

	}
}
