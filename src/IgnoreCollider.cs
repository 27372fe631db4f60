/*
 * Each time it is enabled, turns off collision between every listed collider and every collider on
 * this object or its active children.
 */
using UnityEngine;

public class IgnoreCollider : MonoBehaviour
{
	public Collider[] ignoreColliders;

	void OnEnable ()
	{
		Collider[] collider = GetComponentsInChildren<Collider>();
		SelfIfnore(ignoreColliders, collider);
	}
	
	void SelfIfnore(Collider[] externalColliders, Collider[] ownColliders)
	{
		foreach (Collider coll in externalColliders)
		{
			for (int i = 0; i < ownColliders.Length; i++)
			{
				//ignore those colliders
				Physics.IgnoreCollision(coll, ownColliders[i]);
			}
		}
	}
}
