/*
 * At Start, enables this object's collider and makes it ignore every collider in the overlap box
 * around its bounds that is on the same layer.
 */
using UnityEngine;

public class IgnoreLayerCollider : MonoBehaviour
{
	private void Start()
	{
		Collider myCollider = GetComponent<Collider>();

		myCollider.enabled = true;

		var colliders = Physics.OverlapBox(myCollider.bounds.center, myCollider.bounds.extents,transform.rotation);

		for (int i = 0; i < colliders.Length; i++)
		{
			if (colliders[i].gameObject.layer == myCollider.gameObject.layer)
			{
				Physics.IgnoreCollision(myCollider, colliders[i],true);
			}
		}
	}
}
