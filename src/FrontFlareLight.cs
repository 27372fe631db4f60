using UnityEngine;

/// <summary>
/// Base for the flare lights; isBack and shouldLog are set per instance in the Inspector.
/// </summary>
public class FrontFlareLight : MonoBehaviour
{
	public bool isBack;

	public bool shouldLog;

	protected CarStatus_ActionPhase carStatus;

	protected Renderer render;

	protected Camera cam;

	protected bool shouldEnable;

	private Color _color;

	/// <summary>
	/// An int ID, presumably for a shader colour property.
	/// </summary>
	private int _colorID;

	private void Awake()
	{
	}

	private void OnDisable()
	{
	}

	public void OnPhotoModeCamLogic(PhotoModeCamLogic logic)
	{
	}

	public void OnPhotoModeCamLogicClosed(PhotoModeCamLogic logic)
	{
	}

	/// <summary>
	/// Virtual so BrakeLight and ReverseLight can respond to the same light-state change in their
	/// own way.
	/// </summary>
	public virtual void OnFrontLightsChanged(bool state)
	{
	}

	protected virtual void Update()
	{
	}
}
