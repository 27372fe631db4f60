/*
 * At Start, enables this object's collider and stops it colliding with overlapping colliders on
 * its layer under the same root. Same-layer colliders in other hierarchies still collide with it.
 */
using UnityEngine;

public class IgnoreOwnLayerCollider : MonoBehaviour
{
	private void Start()
	{
		Collider myCollider = GetComponent<Collider>();

		myCollider.enabled = true;

		var colliders = Physics.OverlapBox(myCollider.bounds.center, myCollider.bounds.extents,transform.rotation);

		for (int i = 0; i < colliders.Length; i++)
		{
			if (colliders[i].gameObject.layer == myCollider.gameObject.layer && colliders[i].transform.root == myCollider.transform.root)
			{
				Physics.IgnoreCollision(myCollider, colliders[i],true);
			}
		}
	}
}
