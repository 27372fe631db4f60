/*
 * Keeps a screen-space marker pointed at a world target. The marker is held inside a rectangular
 * UI area when the target is off screen or behind the camera. SetNewTarget is the entry point: it
 * reads the camera settings, runs one full pass and sets ready, after which Update repeats that
 * pass each frame unless the game is paused. Each pass runs in order: UpdateRelPos finds the
 * target's direction in camera space, UpdateScreenProjection turns it into a centred screen offset
 * and an arrow angle, UpdateBeaconOnScreen places the icons and arrow, and UpdateDistance
 * refreshes the metre label. Enabling the object subscribes it to the level's end, which disables
 * it.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class ScreenBeacon : MonoBehaviour
{
    public AnimationCurve curve;

    /// <summary>
    /// Margin rectangle: half of its rect size scales PositionReference, and its sizeDelta is
    /// subtracted from the screen size to give the usable area for offsets.
    /// </summary>
    public RectTransform limits;
    public RectTransform beaconIconFront;
    public RectTransform beaconIconBehind;
    public RectTransform beaconArrow;
    public TextMeshProUGUI distanceLabel;

    /// <summary>
    /// Tinted together by ChagneColorSprites; UpdateDistance turns them red whenever the rounded
    /// distance changes.
    /// </summary>
    public Image[] sprites;

    public float transitionTime = 2f;
    /// <summary>
    /// Set only by SetNewTarget; until then Update returns at once, so target, camRef and
    /// screenSize are not read by Update before a target exists.
    /// </summary>
    public bool ready { get; private set; }
    public Transform target;
    public TextMeshProUGUI debugLabel;

    #region Private vars
    private Vector2 sizeRef;
    private Vector3 relPos;
    private Vector3 relDir;
    private Vector2 screenPos;
    private Vector2 screenSize;
    private bool isBehind;
    private bool lastIsBehind;
    private bool firstFrame;
    private float arrowAngle;
    private int lastDistance;
    private bool hasTarget;
    /// <summary>
    /// World point of the viewport corner given by the limits ratio; only its magnitude is used, as
    /// the length of the edge vector for targets behind the camera.
    /// </summary>
    private Vector3 frustrumUnitLimits;
    private Camera camRef;

    private float lastChangeTime;

    private bool animationPending;
    private bool init = false;
    #endregion

    private void OnEnable()
    {
        // Setup waits for the play scene's ActionPhaseLogic, since this object may be enabled before it.
        StartCoroutine(TrySetup());
    }

    /// <summary>
    /// Polls once per frame until the level logic exists, then subscribes DeactivateScreenBeacon to
    /// the level's end; OnDisable removes that subscription.
    /// </summary>
    private IEnumerator TrySetup()
    {
        while (ActionPhaseLogic.activeInstance == null)
        {
            yield return null;
        }

        if (ActionPhaseLogic.activeInstance == null)
        {
            Debug.LogError("[Screen Beacon] Should be initialized after Actual Level Initialization");
            DeactivateScreenBeacon();
            yield break;
        }

        ActionPhaseLogic.activeInstance.onLevelFinished += DeactivateScreenBeacon;
    }

    private void OnDisable()
    {
        // If the level logic is already gone there is nothing to unsubscribe from.
        if (ActionPhaseLogic.activeInstance == null)
            return;

        ActionPhaseLogic.activeInstance.onLevelFinished -= DeactivateScreenBeacon;
    }

    private void Update()
    {
        if (!ready)
        {
            return;
        }

        // Paused frames leave the marker where it was.
        if (ActionPhaseLogic.activeInstance.gameState == ActionPhaseLogic.GameState.Paused)
            return;

        // The camera reference is fetched again whenever it reads as null, such as after the
        // camera object is destroyed.
        if (camRef == null)
        {
            UpdateCameraConfig();
        }
 
        // Order matters: the projection reads relDir from UpdateRelPos, and placement reads
        // screenPos, isBehind and arrowAngle from the projection.
        UpdateRelPos();
        UpdateScreenProjection();
        UpdateBeaconOnScreen();
        UpdateDistance();
        UpdateDebugInfo();
    }

    /// <summary>
    /// Each axis is screenPos over the half-size minus 0.5; e.g. screenPos.x 200 with half-width
    /// 400 gives 0. The result swings between (-x, -y) and (x, y) at sin(5t), a period of about
    /// 1.26 s, and because Vector3.Lerp clamps t it rests at (-x, -y) while the sine is negative.
    /// </summary>
    public Vector3 PositionReference()
    {
        float x = (1f / sizeRef.x) * screenPos.x - 0.5f;
        float y = (1f / sizeRef.y) * screenPos.y - 0.5f;

        if (isBehind)
        {
            x = 1 - x;
            y = 1 - y;
        }

        var referece = Vector3.Lerp(new Vector3(-x, -y), new Vector3(x, y), (float)Math.Sin(Time.time * 5));

        return referece;
    }

    /// <summary>
    /// Shows the behind icon and the arrow, hides the front icon, and caches half of the limits
    /// rect size for PositionReference.
    /// </summary>
    public void Setup(GameObject goRef)
    {
        beaconIconFront.gameObject.SetActive(false);
        beaconIconBehind.gameObject.SetActive(true);
        beaconArrow.gameObject.SetActive(true);
        sizeRef = limits.rect.size / 2;
        return;
    }

    /// <summary>
    /// A zero-sized limits rect uses viewport point (2, 2); otherwise the point is the rect's size
    /// as a fraction of the screen, e.g. 200x100 on 1920x1080 gives about (0.104, 0.093).
    /// </summary>
    private void UpdateCameraConfig()
    {
        camRef = CameraController.currentCam.cam;
        Vector3 viewBounds = Vector3.zero;

        if (limits.sizeDelta.x == 0 || limits.sizeDelta.y == 0)
        {
            viewBounds += new Vector3(2, 2, 0);
        }
        else
        {
            viewBounds += new Vector3(limits.sizeDelta.x / Screen.width, limits.sizeDelta.y / Screen.height, 0);
        }

        frustrumUnitLimits = camRef.ViewportToWorldPoint(viewBounds);

        // Usable area is the screen minus the limits size, e.g. 1920 wide with a 200-wide rect
        // gives 1720.
        screenSize.x = Screen.width - limits.sizeDelta.x;
        screenSize.y = Screen.height - limits.sizeDelta.y;
    }

    /// <summary>
    /// Same target is ignored. Otherwise the flags are reset, the change time is stamped for the
    /// debug readout, and one full update runs at once so the marker is right before the next
    /// Update; ready is set last.
    /// </summary>
    public void SetNewTarget(Transform goRef)
    {
        if (goRef == target)
        {
            return;
        }

        target = goRef;
        UpdateCameraConfig();

        firstFrame = true;
        isBehind = true;
        hasTarget = true;
        lastIsBehind = true;
        lastChangeTime = Time.realtimeSinceStartup;

        UpdateRelPos();
        UpdateScreenProjection();
        UpdateBeaconOnScreen();
        UpdateDistance();
        UpdateDebugInfo();

        ready = true;
    }

    public void DeactivateScreenBeacon()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// relDir is the unit direction to the target in the camera's own axes.
    /// </summary>
    private void UpdateRelPos()
    {
        Vector3 relBeaconPos = ((target.transform.position) - CameraController.currentCam.transform.position);
        relPos = CameraController.currentCam.transform.InverseTransformDirection(relBeaconPos);
        relDir = relPos.normalized;

        // A near-vertical direction drops its y part and a near-sideways one its x part, then is
        // renormalised; e.g. (0, 0.98, 0.2) becomes (0, 0, 1).
        if (Mathf.Abs(relDir.y) > 0.95f)
        {
            relDir = new Vector3(relDir.x, 0, relDir.z);
            relDir = relDir.normalized;
        }

        if (Mathf.Abs(relDir.x) > 0.95f)
        {
            relDir = new Vector3(0, relDir.y, relDir.z);
            relDir = relDir.normalized;
        }

        // Behind the camera the z part is dropped, leaving a direction in the screen plane;
        // scaling by the frustum magnitude first does not change the normalised result.
        if (relDir.z < 0)
        {
            Vector3 edge = relDir * frustrumUnitLimits.magnitude;
            edge.z = 0.0f;
            relDir = edge.normalized;
        }
    }

    /// <summary>
    /// Produces screenPos, a pixel offset from the centre of the usable area, plus isBehind and
    /// arrowAngle, starting from the target's viewport point and replacing it by where the target
    /// lies.
    /// </summary>
    private void UpdateScreenProjection()
    {
        Vector3 viewPos = camRef.WorldToViewportPoint(target.position);
        Vector3 relBeaconPos = target.transform.position - CameraController.currentCam.transform.position;
        relPos = CameraController.currentCam.transform.InverseTransformDirection(relBeaconPos);

        // True when the target lies behind the camera's forward plane; the marker is then parked
        // at viewport centre.
        bool needsToLocate = Vector3.Dot(CameraController.currentCam.transform.forward, relBeaconPos) < 0;
        float yMultiplier = 0.5f;

        if (needsToLocate)
        {
            viewPos.x = 0.5f;
            viewPos.y = 0.5f;
            viewPos.z = 0.5f;
        }
        else if ((viewPos.x >= 0.0f && viewPos.x <= 1.0f) && (viewPos.y >= 0.0f && viewPos.y <= 1.0f) && relPos.z > 0.0f)
        {
            float x = viewPos.x;
            // Swaps axes through relDir's slope and recentres at 0.5; e.g. viewPos (0.7, 0.6) with
            // relDir x 0.2, y 0.1 gives x = 0.1 / 0.1 * 0.2 + 0.5 = 0.7 and y = 0.2 / 0.2 * 0.1 +
            // 0.5 = 0.6.
            viewPos.x = (viewPos.y - yMultiplier) / relDir.y * relDir.x + 0.5f;
            viewPos.y = (x - yMultiplier) / relDir.x * relDir.y + 0.5f;
        }
        else if (relPos.z > 0)
        {
            float x = viewPos.x;
            viewPos.x = (viewPos.y - yMultiplier) / relDir.y * relDir.x + 0.5f;
            viewPos.y = (x - yMultiplier) / relDir.x * relDir.y + 0.5f;
        }
        else if (relPos.z < 0)
        {
            // Uses the viewport point of the camera position pushed along relDir by the frustum
            // magnitude.
            Vector3 edge = relDir * frustrumUnitLimits.magnitude;
            relPos.z = 0.0f;
            relDir = relDir.normalized;
            viewPos = camRef.WorldToViewportPoint(CameraController.currentCam.transform.position + edge);
        }

        viewPos.x = Mathf.Clamp01(viewPos.x);
        viewPos.y = Mathf.Clamp01(viewPos.y);

        // After clamping, this maps an edge value of 0 to 1 and leaves every other value as it is.
        if (relPos.z < 0)
        {
            var remainder = viewPos.x >= 1 ? viewPos.x - 1 : viewPos.x;
            viewPos.x = remainder % 1;
            if (viewPos.x == 0) viewPos.x = 1;

            remainder = viewPos.y >= 1 ? viewPos.y - 1 : viewPos.y;
            viewPos.y = remainder % 1;
            if (viewPos.y == 0) viewPos.y = 1;
        }

        // Turns the viewport fraction into a centred pixel offset: 0.75 on a 1720-wide area gives
        // 1290 - 860 = 430.
        screenPos = new Vector2(viewPos.x * screenSize.x - (screenSize.x / 2f), viewPos.y * screenSize.y - (screenSize.y / 2f));

        isBehind = relPos.z < 0.0f;

        Vector3 dir = new Vector3(screenPos.x, screenPos.y, 0.0f);
        var angle = Vector3.SignedAngle(dir, Vector3.right, -Vector3.forward);

        if (angle < 0)
        {
            angle = 360 + angle;
        }

        // Arrow snaps to one of four directions by which side of the diagonals the offset lies:
        // (430, -100) gives 0, (50, -300) gives 270, and an exact diagonal or (0, 0) falls to the
        // 90/270 branch.
        if ((screenPos.x > screenPos.y && screenPos.x > -screenPos.y) || (screenPos.x < screenPos.y && screenPos.x < -screenPos.y))
        {
            if (screenPos.x > 0)
            {
                angle = 0;
            }
            else
            {
                angle = 180;
            }
        }
        else
        {
            if (screenPos.y > 0)
            {
                angle = 90;
            }
            else
            {
                angle = 270;
            }
        }

        arrowAngle = angle;
    }

    /// <summary>
    /// Icons and arrow share one spot, the usable area's centre plus screenPos; only the icon
    /// matching isBehind is shown.
    /// </summary>
    private void UpdateBeaconOnScreen()
    {
        if (hasTarget)
        {
            beaconIconFront.position = new Vector2(screenSize.x / 2f, screenSize.y / 2f) + screenPos;
            beaconIconBehind.position = new Vector2(screenSize.x / 2f, screenSize.y / 2f) + screenPos;
            beaconArrow.position = new Vector2(screenSize.x / 2f, screenSize.y / 2f) + screenPos;
            beaconArrow.localEulerAngles = new Vector3(0f, 0f, arrowAngle);
            beaconIconFront.gameObject.SetActive(!isBehind);
            beaconIconBehind.gameObject.SetActive(isBehind);
        }
    }

    /// <summary>
    /// Distance is from the camera, rounded to whole metres for the label; a change in the rounded
    /// value tints the sprites red.
    /// </summary>
    private void UpdateDistance()
    {
        float distance = Vector3.Distance(target.position, CameraController.currentCam.transform.position);
        distanceLabel.text = Mathf.RoundToInt(distance) + "m";
        if (lastDistance != Mathf.RoundToInt(distance))
        {
            ChagneColorSprites(Color.red);
            lastDistance = Mathf.RoundToInt(distance);
        }
    }

    public void ToggleDistanceLabel(bool toggle)
    {
        distanceLabel.gameObject.SetActive(toggle);
    }

    public void ChagneColorSprites(Color _color)
    {
        foreach (var sprite in sprites)
        {
            sprite.color = _color;
        }
    }

    public void ChangeScale(Vector3 _scale)
    {
        gameObject.transform.localScale = _scale;
    }

    /// <summary>
    /// Rebuilds the readout each frame when a debug label is assigned; Time is whole seconds since
    /// the last target change.
    /// </summary>
    private void UpdateDebugInfo()
    {
        if (debugLabel != null)
        {
            var lastChangeTimeDistance = (int)Math.Round(Time.realtimeSinceStartup - lastChangeTime);
            debugLabel.text = "Time: " + lastChangeTimeDistance + "\n";
            debugLabel.text += "IsBehind: " + isBehind + "\n";
            debugLabel.text += "Firstframe: " + firstFrame + "\n";
            debugLabel.text += "LastIsBehind: " + lastIsBehind + "\n";
            debugLabel.text += "RelPos: " + relPos + "\n";
            debugLabel.text += "RelDir: " + relDir + "\n";
            debugLabel.text += "ScreenPos: " + screenPos + "\n";
            debugLabel.text += "ScreenSize: " + screenSize + "\n";
            debugLabel.text += "ArrowAngle: " + arrowAngle + "\n";
            debugLabel.text += "FrustrumUnitLimits: " + frustrumUnitLimits + "\n";
        }
    }
}
