/*
 * Every frame, in edit mode as well, gives this object's camera the reference camera's field of
 * view; the camera defaults to the one on the same object.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Veil_FOV : MonoBehaviour
{
	private void Start()
	{
		if (this.veilCamera == null)
		{
			this.veilCamera = GetComponent<Camera>();
		}
	}

	private void Update()
	{
		if (this.veilCamera != null && this.refCamera != null)
		{
			this.veilCamera.fieldOfView = this.refCamera.fieldOfView;
		}
	}

	public Camera refCamera;

	private Camera veilCamera;
}
