using UnityEngine;

/// <summary>
/// A prop made of several linked pieces under one parent; hits and resets act on every sibling
/// together.
/// </summary>
public class AIM_CrashableObject_Connected : AIM_CrashableObject
{
	public AIM_CrashableObject[] connectedCrashable;

	protected override void Awake()
	{
		// The rigidbody comes from COM, so COM must be assigned; base Awake checks carReference and
		// captures the start pose.
		base.Awake();
		rb = COM.GetComponent<Rigidbody>();
		
		// The sibling list includes this object, since GetComponentsInChildren searches the
		// parent's whole tree.
		connectedCrashable = transform.parent.GetComponentsInChildren<AIM_CrashableObject>();
		
		crashableParent = transform.parent.GetComponent<AIM_CrashableObject_ConnectedParent>();
	}

	protected override void RepositionObject()
	{
		float dist = Vector3.Distance(carReference.transform.position, transform.position);

		// DEVELOPER NOTE: I use a global way to reposition this object instead of a global displacement because
		// it's more accurate, displacement works in most cases, but it could have some deviation in certain amount
		// of load calculations in the physics, it could be fixed by calling too many physics constantly but this way
		// we save a lot of power. Returning to the original positions is a safe and beautiful way to proceed.
		if (dist > minimunDistanceToRespawn && !crashableParent.Crashed)
		{
			foreach (AIM_CrashableObject crash in connectedCrashable)
			{
				crash.rb.Sleep();
				crash.rb.isKinematic = true;

				if (crash.mustFreezeRotation)
				{
					crash.rb.constraints = RigidbodyConstraints.FreezeRotation;
				}
				else
                {
					crash.rb.constraints = RigidbodyConstraints.None;
				}

				crash.rb.velocity = Vector3.zero;
				crash.rb.angularVelocity = Vector3.zero;
				crash.rb.detectCollisions = false;
				
				crash.rb.angularDrag = crash.orginalAngularDrag;
				crash.rb.drag = crash.originalDrag;
					
				crash.transform.position = crash.originalGlobalPosition;
				crash.transform.rotation = crash.originalGlobalRotation;
			}
			conditionFlag_goodAsNew = true;
		}
		else
		{
			if (conditionFlag_goodAsNew)
			{
				foreach (AIM_CrashableObject crash in connectedCrashable)
				{
					crash.particleEffect.Stop();
					crash.rb.isKinematic = false;

					if (crash.mustFreezeRotation)
						crash.rb.constraints = RigidbodyConstraints.None;
					crash.rb.velocity = Vector3.zero;
					crash.rb.angularVelocity = Vector3.zero;
					crash.rb.detectCollisions = true;
				}
				conditionFlag_goodAsNew = false;
			}
		}
	}


	public override void CollisionEnterBehaviour(Collision collision)
	{
		if (collision.gameObject.layer != playerLayer)
			return;

		// Every sibling plays its effect, and each piece needs a particle effect assigned or this
		// throws.
		foreach (AIM_CrashableObject crash in connectedCrashable)
		{
			crash.particleEffect.Play();

			WorldCommonMethods.MuteContactsBetweenGameobjects(this.gameObject, collision.transform.root.gameObject);
			crash.rb.isKinematic = false;
		}
	}

	public override void TriggerEnterBehaviour(Collider collider)
	{
		foreach (AIM_CrashableObject crash in connectedCrashable)
		{
			// A missing piece or rigidbody stops the loop, leaving later siblings with their
			// constraints unchanged.
			if (crash == null)
			{
				return;
			}
		
			if(crash.rb == null)
			{
				return;
			}
		
			if(crash.rb.constraints != RigidbodyConstraints.None)
			{
				crash.rb.constraints = RigidbodyConstraints.None;
			}
		}
	}

	public override void TriggerExitBehaviour(Collider collider)
	{
	}
}
