using WELDALOR;
using UnityEngine;

/// <summary>
/// Wraps the aim camera so it starts disabled and other code can switch it on and off.
/// </summary>
public class AIM_FindCamera : SceneSingleton<AIM_FindCamera>
{
	private void Start()
	{
		// The aim camera is the one on this object; every access checks it, as there may be none.
		this.aimCam = base.GetComponent<Camera>();
		if (this.aimCam)
		{
			this.aimCam.enabled = false;
		}
	}

	public void ToggleCam(bool state)
	{
		if (this.aimCam)
		{
			this.aimCam.enabled = state;
		}
	}

	public Camera GetCamera()
	{
		return this.aimCam;
	}

	private Camera aimCam;
}
