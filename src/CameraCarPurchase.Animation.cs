using System.Collections;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

/// <summary>
/// CameraCarPurchase's other half: the cinematic played from its start, and the hand-back to the
/// garage's cameras once the player leaves it.
/// </summary>
public partial class CameraCarPurchase
{
	private IEnumerator _StartAnimation()
	{
		yield return new WaitForSeconds(this.fadeTime);
		this.carPurchase_director.time = 0;
		this.carPurchase_director.Play();
	}

	/// <summary>
	/// After a fade the purchase camera is off, the canvas camera on again, and the virtual cameras
	/// have the field of view they had before the cinematic.
	/// </summary>
	private IEnumerator _NotifyEndAnimation()
	{
		yield return new WaitForSeconds(this.fadeTime);
		this.carPurchase_Camera.enabled = false;
		this.carPurchase_Camera.GetComponent<PostProcessLayer>().enabled = false;
		this.canvasCamera.enabled = true;
		for (int i = 0; i < this.total_virtualCameras.Length; i++)
			this.total_virtualCameras[i].m_Lens.FieldOfView = this.virtualCamerasOriginalFOV[i];
		this._NotifyEndAnimationRoutine = null;
	}
}
