/*
 * Moves a camera from touch input on a UI element: a one-finger drag slides it sideways and up or
 * down, and a two-finger pinch changes its distance from a target point. Pointer events from the
 * EventSystem pick which finger drives the drag (lastFingerID) and switch between drag and zoom
 * modes. Update then reads Input.touches each frame and moves the camera. After the input step it
 * can glide the camera back to the zoom distance, keeps it above a floor height, and marks when it
 * has settled. Update uses currentCam and currentConstraints every frame, so Configure has to
 * supply them first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using WELDALOR;

public class CameraOrbiter : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	/// <summary>
	/// Limits for the drag (world x and y of the camera) and for the zoom (distance from the
	/// target).
	/// </summary>
	[Serializable]
	public class AngleConstraints
	{
		public float xMin;
		public float xMax;
		public float yMin;
		public float yMax;

		public float zoomMax;
		public float zoomMin;
	}


    #region Private Variables

    private bool                    restoreCameraAutomatically;
    private bool                    allowZoom;
    private Action                  cameraCapturedCallback;
    private Action                  cameraReleasedCallback;
    private Camera                  currentCam;
    private Vector3                 currentTarget;
    private AngleConstraints        currentConstraints;
    private Vector3 				initialLookDirection;
    private Vector3 				initialPosition; 
    private float 					initialDistance;
    private bool                    interactionEnabled;
    private bool 					handlingCamera;
    private bool 					isDragging;
	private Vector2					currentPos;
	private Vector2					lastPos;
	private float					dragMultiplier;
	private bool 					cameraPositionRestored;
    /// <summary>
    /// Finger that owns the drag; -1 means no finger is captured, and the next press takes
    /// ownership.
    /// </summary>
    private int lastFingerID;
    private bool isZooming;
    /// <summary>
    /// Finger spacing seen in the previous zoom frame; -1 means there is no baseline yet.
    /// </summary>
    private float lastFingerDistance;
    private float currentZoom;
    private float deltaThreshold;
    /// <summary>
    /// SmoothDamp velocity state; it has to persist between frames for the glide to stay smooth.
    /// </summary>
    private Vector3 returningVelocityRef;
    /// <summary>
    /// Set in Start from this object's height, not the camera's.
    /// </summary>
    private float floorPositionY;
    private Vector3 auxV1;
    private Vector3 auxV2;

    #endregion

    #region MonoBehaviour Methods

    void Start()
    {
        cameraPositionRestored = true;
        isDragging = false;
        handlingCamera = false;
        currentPos = Vector2.zero;
        lastPos = Vector2.zero;
        dragMultiplier = 2.5f;
        lastFingerID = -1;
        lastFingerDistance = -1f;
        deltaThreshold = 0.015f;
        returningVelocityRef = Vector3.zero;
        // Update never lets the camera go below this height.
        floorPositionY = transform.position.y;
    }

	/// <summary>
	/// Zoom begins at the camera's current distance from the target. Restore and zoom stay off
	/// until ChangeAngleConstraints or ChangeZoomConstraints turn them on. Clearing
	/// cameraPositionRestored makes the first restore use the distance-based smoothing.
	/// </summary>
	public void Configure(Camera cam, AngleConstraints constraints, Vector3 target, Vector3 initialLookDirection, Vector3 initialPosition, Action cameraCapturedCallback, Action cameraReleasedCallback, bool interactionEnabled = true)
	{
		currentCam                  = cam;
		currentTarget               = target;
        initialDistance             = Vector3.Distance(target, cam.transform.position);
        currentConstraints          = constraints;
        restoreCameraAutomatically  = false;
        allowZoom                   = false;
        this.interactionEnabled     = interactionEnabled;
        this.cameraCapturedCallback = cameraCapturedCallback;
        this.cameraReleasedCallback = cameraReleasedCallback;
        currentZoom                 = initialDistance;
        handlingCamera              = false;
        cameraPositionRestored      = false;
        isDragging                  = false;
        isZooming                   = true;
        this.initialLookDirection   = initialLookDirection;
        this.initialPosition        = initialPosition;
	}

    public void AllowInteraction(bool allow)
    {
        interactionEnabled = allow;
    }

	/// <summary>
	/// The garage camera mode the orbiter is in; the customization screen keeps it on FocusPoint.
	/// </summary>
	public GarageCamera.CameraMode mode;

	/// <summary>
	/// New drag limits; with restore the camera glides back to its zoom distance from the target.
	/// </summary>
	public void ChangeAngleConstraints(AngleConstraints constraints, bool restore)
	{
		currentConstraints = constraints;
		restoreCameraAutomatically = restore;
	}

	/// <summary>
	/// Writes into the AngleConstraints object passed in earlier, so the caller's instance sees the
	/// new limits too. The current zoom is pulled into the range: for example, 8 with a range of 2
	/// to 6 becomes 6.
	/// </summary>
	public void ChangeZoomConstraints(float zoomMin, float zoomMax, bool allowZoom)
	{
		currentConstraints.zoomMin = zoomMin;
		currentConstraints.zoomMax = zoomMax;
		currentZoom = Mathf.Clamp(currentZoom, zoomMin, zoomMax);
		this.allowZoom = allowZoom;
	}

	/// <summary>
	/// The point orbited; only the centre and restore are used here.
	/// </summary>
	public void ChangeDesignCenter(Vector3 center, bool restore, float zoom, float delay, string cameraName, float speed)
	{
		currentTarget = center;
		restoreCameraAutomatically = restore;
	}

	/// <summary>
	/// The first press captures its pointer and starts a drag. Any further press while one is held
	/// switches to pinch zoom.
	/// </summary>
	public virtual void OnPointerDown(PointerEventData pointerEventData)
	{
        if (lastFingerID == -1)
        {
            lastFingerID = pointerEventData.pointerId;
            currentPos = GetCurrentPos();
            lastPos = currentPos;
            isDragging = true;
            isZooming = false;
            handlingCamera = true;
            cameraCapturedCallback?.Invoke();
        }
        else
        {
            isDragging = false;
            isZooming = true;
        }
    }

	/// <summary>
	/// Lifting the captured finger ends the drag and fires the release callback. Any other lift
	/// ends the zoom once at most one touch remains.
	/// </summary>
	public virtual void OnPointerUp(PointerEventData eventData)
	{
        if (lastFingerID != -1 && eventData.pointerId == lastFingerID)
        {
            isDragging = false;
            StopDrag();
            handlingCamera = false;
            cameraReleasedCallback?.Invoke();
        }
        else if (Input.touchCount <= 1)
        {
            isZooming = false;
            StopZoom();
        }
    }

    /// <summary>
    /// Resets the multiplier and frees the finger ID so the next press can capture.
    /// </summary>
    private void StopDrag()
    {
        lastPos = Vector2.zero;
        currentPos = Vector2.zero;
        isDragging = false;
        dragMultiplier = 2.5f;
        lastFingerID = -1;
    }

    private void StopZoom()
    {
        lastFingerDistance = -1f;
        isZooming = false;
    }

    /// <summary>
    /// Gives Vector2.zero when no finger is captured or the captured finger is not in this frame's
    /// touches.
    /// </summary>
    private Vector2 GetCurrentPos()
    {
        if (lastFingerID != -1)
        {
            int thisTouchIndex = -1;

            for (int i = 0; i < Input.touches.Length; i++)
                if (Input.touches[i].fingerId == lastFingerID)
				{
					thisTouchIndex = i;
					break;
				}

			if (thisTouchIndex == -1)   return Vector2.zero;

			Vector2 pos = Input.touches[thisTouchIndex].position;  

            return pos;
        }

        return Vector2.zero;
    }

    void Update()
	{
		if (interactionEnabled)
		{
			float aux = 0.0f;

			// Pixel deltas are scaled by dragMultiplier. With 2.5, a 4-pixel move to the right
			// shifts the camera 10 units along its right vector, flattened to horizontal. A
			// 4-pixel move up raises it 10 units.
			if (isDragging)
			{
				currentPos = GetCurrentPos();

				aux = GetDeltaX();

				auxV1 = currentCam.transform.right;
				float shitDeltaModifier = 1.0f;
				auxV1 *= (aux * dragMultiplier * shitDeltaModifier);

				auxV1.y = 0.0f;

				if (handlingCamera)
				{
					currentCam.transform.position += auxV1;
				}


				aux = GetDeltaY();

				auxV2 = Vector3.up;
				auxV2 *= (aux * dragMultiplier);

				currentCam.transform.position += auxV2;

				Vector3 camPos = currentCam.transform.position;

				// Only world x and y are clamped; z is left as it is.
				camPos.x = Mathf.Clamp(camPos.x, currentConstraints.xMin, currentConstraints.xMax);
				camPos.y = Mathf.Clamp(camPos.y, currentConstraints.yMin, currentConstraints.yMax);

				currentCam.transform.position = camPos;

				lastPos = currentPos;
			}

			if (isZooming)
			{
				if (Input.touchCount > 1)
				{
					Touch touchA = Input.touches[0];
					Touch touchB = Input.touches[1];

					// The baseline distance resets when either finger begins or no baseline is set yet.
					// Otherwise it keeps the distance measured in the previous frame.
					if (touchA.phase == TouchPhase.Began || touchB.phase == TouchPhase.Began || lastFingerDistance < 0f)
					{
						lastFingerDistance = Vector2.Distance(touchB.position, touchA.position);
					}

					float currentFingerDistance = Vector2.Distance(touchB.position, touchA.position);
					float deltaDistance = currentFingerDistance - lastFingerDistance;
					lastFingerDistance = currentFingerDistance;
					float modifier = 0.05f;
					// Each frame adds or removes a fixed 0.05 whatever the finger speed. For
					// example, spreading for three frames from 5 gives 5.15, capped at zoomMax.
					if (deltaDistance > 0)
					{
						currentZoom += modifier;
					}
					else if (deltaDistance < 0)
					{
						currentZoom -= modifier;
					}

					currentZoom = Mathf.Clamp(currentZoom, currentConstraints.zoomMin, currentConstraints.zoomMax);

					Vector3 dVector = currentCam.transform.position - currentTarget;
					float sqrMagn = dVector.sqrMagnitude;

					currentZoom = Mathf.Clamp(currentZoom, currentConstraints.zoomMin, currentConstraints.zoomMax);
					// Squared distances avoid a square root. The camera is moved only while its
					// current distance is already inside the zoom range. It keeps its direction
					// from the target and is placed at currentZoom.
					if (sqrMagn >= (currentConstraints.zoomMin * currentConstraints.zoomMin)
						&& sqrMagn <= (currentConstraints.zoomMax * currentConstraints.zoomMax))
					{
						dVector.Normalize();
						dVector *= currentZoom;

						currentCam.transform.position = currentTarget + dVector;
					}
				}
			}
		}

		if (restoreCameraAutomatically)
		{
			// Moves the camera toward the point at currentZoom along its current direction. Smooth
			// time is 0.12 while a finger holds the camera before the first settle. Otherwise it
			// is half the remaining gap: 2 units away gives 1.0, and 0.2 away gives 0.1.
			currentCam.transform.position = Vector3.SmoothDamp(currentCam.transform.position, currentTarget + (currentCam.transform.position - currentTarget).normalized * currentZoom, ref returningVelocityRef, handlingCamera && !cameraPositionRestored ? 0.12f : Vector3.Distance(currentCam.transform.position, currentTarget + (currentCam.transform.position - currentTarget).normalized * currentZoom) * 0.5f);
		}

		if (currentCam.transform.position.y < floorPositionY)
		{
            auxV1 = currentCam.transform.position;
			auxV1.y = floorPositionY;
            currentCam.transform.position = auxV1;
        }

		// The camera counts as settled once it is within 0.005 of the zoom point.
		if (!cameraPositionRestored && Vector3.Distance(currentCam.transform.position, currentTarget + (currentCam.transform.position - currentTarget).normalized * currentZoom) < 0.005f)
		{
			cameraPositionRestored = true;
		}
	}

	private float GetDeltaX()
    {
        return currentPos.x - lastPos.x;
    }

    private float GetDeltaY()
    {
        return currentPos.y - lastPos.y;
    }

	
    #endregion
}
