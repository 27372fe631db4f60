using System.Collections;
using UnityEngine;

/// <summary>
/// Roadside prop knocked loose by the player; after a hit it is slowed, frozen for a while, and
/// returned to its start when the car is far enough away.
/// </summary>
public class AIM_CrashableObject : MonoBehaviour
{
	[Header("Collider Layer policy")]
	public string playerColision_layer_name = "0";
	public string crashables_layer_name = "0"; 

	public GameObject carReference;

	/// <summary>
	/// Distance in world units between car and prop before the prop may be put back.
	/// </summary>
	public float minimunDistanceToRespawn = 120; 
	public float secondsToRefresh = 5;
	public float secondsToStopAfterTriggerExit = 1;
	public bool reposition;
	internal bool conditionFlag_goodAsNew; 

	internal Vector3 originalGlobalPosition;
	internal Quaternion originalGlobalRotation;

	/// <summary>
	/// Bit mask for layer 10 only: 1 &lt;&lt; 10 is 1024.
	/// </summary>
	protected static int layerNum = 1 << 10; // we only included layer 10
	/// <summary>
	/// The layer named playerColision_layer_name; only collisions from it pass the check in
	/// CollisionEnterBehaviour.
	/// </summary>
	protected static int playerLayer;

	protected internal Rigidbody rb;
	public Transform COM;

	public ParticleSystem particleEffect;

	public bool mustFreezeRotation;

	private Rigidbody enteredRigidbody;
	private IEnumerator StopRigidbodyAfterHit_Routine;
	private WaitForSeconds w;
	internal float originalDrag;
	internal float orginalAngularDrag;

	//Grab parent object, if "none" will search in the parent of he parent
	protected AIM_CrashableObject_ConnectedParent crashableParent;
	protected virtual void Awake()
	{
		playerLayer = LayerMask.NameToLayer(playerColision_layer_name);
		// Without a car reference Awake returns before rb and the start pose are captured, and
		// Start then also skips, leaving the prop inert.
		if (carReference == null)
		{
			Debug.LogError("CrashableObject: " + gameObject.name + " vbery important that you add a car reference for non connected crashable, returning");
			return;
		}
		
		rb = GetComponentInParent<Rigidbody>();
		originalGlobalPosition = transform.position;
		originalGlobalRotation = transform.rotation;
	}
	private void Start()
	{
		if (carReference == null)
		{
			return;
		}
		

		// Cached so every hit reuses one wait object instead of allocating a new one.
		w = new WaitForSeconds(secondsToStopAfterTriggerExit);
		orginalAngularDrag = rb.angularDrag;
		originalDrag = rb.drag;

		// Prefers a parent connector up the hierarchy; if none is found, falls back to one on the
		// root object.
		crashableParent = GetComponentInParent<AIM_CrashableObject_ConnectedParent>() ? GetComponentInParent<AIM_CrashableObject_ConnectedParent>() : crashableParent;
		if (crashableParent == null)
		{
			crashableParent = transform.root.GetComponent<AIM_CrashableObject_ConnectedParent>();
		}
		StartCoroutine(CheckRepositionCondition());
	}
	private void OnCollisionEnter(Collision collision)
	{
		CollisionEnterBehaviour(collision);
	}

	private void OnTriggerEnter(Collider collider)
	{
		TriggerEnterBehaviour(collider);
	}

	private void OnTriggerExit(Collider collider)
	{
		TriggerExitBehaviour(collider);
	}
	
	/// <summary>
	/// Polls for the prop's life: put back while the car is far, re-armed once it comes near.
	/// </summary>
	private IEnumerator CheckRepositionCondition()
	{
		while (true)
		{
			//if enabled, reposition this object by calling the method
			//that does that job.
			if (reposition)
				RepositionObject();
			yield return new WaitForSeconds(secondsToRefresh);
		}
	}
	
	/// <summary>
	/// While reposition is off this waits secondsToRefresh per pass; otherwise it checks every
	/// frame.
	/// </summary>
	private IEnumerator CheckNoRepositionCondition()
	{
		while (!conditionFlag_goodAsNew)
		{
			if (!reposition)
				yield return new WaitForSeconds(secondsToRefresh);
			else
				yield return null;
		}
	}

	/// <summary>
	/// Timeline after a hit: wait the exit delay, push along the car's direction, wait 2 s, brake
	/// with drag 100, wait 0.5 s, sleep, disable collisions 8 s, then restore drags and
	/// constraints.
	/// </summary>
	private IEnumerator StopRigidbodyAfterHit()
	{
		yield return w;
		
		// Normalized car direction; ten additions of 5 give a push of 50 units of velocity in that
		// direction.
		Vector3 vel =  enteredRigidbody.velocity.normalized;
		for (int i = 0; i < 10; i++)
		{
			rb.velocity = rb.velocity + vel * 5;
		}

		yield return new WaitForSeconds(2);

		rb.drag = 100;
		rb.angularDrag = 100;
		yield return new WaitForSeconds(0.5f);
		rb.Sleep();

		if (mustFreezeRotation)
			rb.constraints = RigidbodyConstraints.FreezeRotation;

		rb.detectCollisions = false;
		yield return new WaitForSeconds(8);
		
		rb.detectCollisions = true;
		rb.constraints = RigidbodyConstraints.None;
		rb.drag = originalDrag;
		rb.angularDrag = orginalAngularDrag;

	}
	public virtual void TriggerEnterBehaviour(Collider collider)
	{
	}

	public virtual void TriggerExitBehaviour(Collider collider)
	{
	}

	public virtual void CollisionEnterBehaviour(Collision collision)
	{
		// Only player-layer hits knock the prop loose; everything else is ignored.
		if (collision.gameObject.layer != playerLayer)
			return;

		if (particleEffect != null)
			particleEffect.Play();

		// Contacts with the whole car hierarchy are muted so the loose prop no longer pushes the
		// car.
		WorldCommonMethods.MuteContactsBetweenGameobjects(this.gameObject, collision.transform.root.gameObject);
		rb.isKinematic = false;

		enteredRigidbody = collision.rigidbody;

		// A new hit restarts the sequence rather than running two copies that would fight over
		// drag and collision flags.
		if (StopRigidbodyAfterHit_Routine != null)
			StopCoroutine(StopRigidbodyAfterHit_Routine);
		
		StopRigidbodyAfterHit_Routine = StopRigidbodyAfterHit();
		StartCoroutine(StopRigidbodyAfterHit_Routine);
		
		
		AIM_CrashableObject_ConnectedParent.CrashableTriggered?.Invoke(crashableParent);
	}

	protected virtual void RepositionObject()
	{
		// Reset happens only when the car is beyond minimunDistanceToRespawn and the parent, if any, is
		// not marked crashed.
		float dist = Vector3.Distance(carReference.transform.position, transform.position);

		// DEVELOPER NOTE: I use a global way to reposition this object instead of a global displacement because
		// it's more accurate, displacement works in most cases, but it could have some deviation in certain amount
		// of load calculations in the physics, it could be fixed by calling too many physics constantly but this way
		// we save a lot of power. Returning to the original positions is a safe and beautiful way to proceed.
		if (dist > minimunDistanceToRespawn && !(crashableParent && crashableParent.Crashed))
		{
			if (rb != null)
			{
				// Reseting values and freezing rigidbody
				rb.Sleep();
				rb.isKinematic = true;
				
				if (mustFreezeRotation)
				{
					rb.constraints = RigidbodyConstraints.FreezeRotation;
				}
				rb.velocity = Vector3.zero;
				rb.angularVelocity = Vector3.zero;
				// Collisions stay off after the reset; the good-as-new branch turns them back on.
				rb.detectCollisions = false;
				
				rb.angularDrag = orginalAngularDrag;
				rb.drag = originalDrag;
					
				// Reposition the object
				
				transform.position = originalGlobalPosition;
				transform.rotation = originalGlobalRotation;
			}
			else
			{
				transform.position = originalGlobalPosition;
				transform.rotation = originalGlobalRotation;
				// Without a rigidbody, moved transforms are pushed to physics at once so overlap
				// queries see the start pose.
				Physics.SyncTransforms();
			}

			if (crashableParent)
				crashableParent.ResetCrashed();
			conditionFlag_goodAsNew = true;
		}
		else
		{
			// When the reset condition fails but the prop was flagged good as new, it is re-armed
			// as a dynamic body and the flag cleared.
			if (conditionFlag_goodAsNew)
			{
				if (particleEffect != null)
					particleEffect.Stop();

				if (rb != null)
				{
					rb.isKinematic = false;
					if (mustFreezeRotation)
						rb.constraints = RigidbodyConstraints.None;
					rb.velocity = Vector3.zero;
					rb.angularVelocity = Vector3.zero;
					rb.detectCollisions = true;
				}
				conditionFlag_goodAsNew = false;
			}
		}
	}
}
