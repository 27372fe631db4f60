/*
 * Shows a light flare while the car's front lights are on. Each frame, the material's alpha is
 * scaled by how directly the flare faces the camera. The camera is the main one, and the photo
 * mode camera while photo mode is open. Subclasses override the event handler and Update to take
 * their on or off state from elsewhere.
 */
using UnityEngine;

public class FrontFlareLight : MonoBehaviour
{
	public bool isBack;

	public bool shouldLog;

	protected CarStatus_ActionPhase carStatus;

	protected Renderer render;

	protected Camera cam;

	protected bool shouldEnable;

	private Color _color;

	private int _colorID;

	private void Awake()
	{
		carStatus = GetComponentInParent<CarStatus_ActionPhase>();
		render = GetComponent<Renderer>();
		_colorID = Shader.PropertyToID("_Color");
		// The authored color is cached once, so each frame scales the original alpha instead of
		// compounding earlier scaling.
		_color = render.material.color;
		cam = Camera.main;
		if (carStatus != null)
			carStatus.FrontLightsChanged += OnFrontLightsChanged;
		PhotoModeCamLogic.Opened += OnPhotoModeCamLogic;
		PhotoModeCamLogic.Closed += OnPhotoModeCamLogicClosed;
	}

	private void OnDisable()
	{
		if (carStatus != null)
			carStatus.FrontLightsChanged -= OnFrontLightsChanged;
		PhotoModeCamLogic.Opened -= OnPhotoModeCamLogic;
		PhotoModeCamLogic.Closed -= OnPhotoModeCamLogicClosed;
	}

	public void OnPhotoModeCamLogic(PhotoModeCamLogic logic)
	{
		cam = logic.cam;
	}

	public void OnPhotoModeCamLogicClosed(PhotoModeCamLogic logic)
	{
		cam = Camera.main;
	}

	public virtual void OnFrontLightsChanged(bool state)
	{
		shouldEnable = state;
		if (shouldLog)
			Debug.Log(name + " lights " + (state ? "on" : "off"));
	}

	protected virtual void Update()
	{
		// The flare shows while its light is on, brightest seen head-on: from the front, or from behind
		// for a back flare.
		float facing = 0f;
		if (shouldEnable && cam != null)
			facing = Mathf.Clamp01(Vector3.Dot(isBack ? -transform.forward : transform.forward, (cam.transform.position - transform.position).normalized));
		render.enabled = facing > 0f;
		Color color = _color;
		color.a *= facing;
		render.material.SetColor(_colorID, color);
	}
}
