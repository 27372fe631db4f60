/*
 * Drives the garage's real camera and picks among Cinemachine virtual cameras for each menu
 * placement. TweenTo is called from menu events, car selection and Start. It chooses the virtual
 * camera for a placement, sets its priority against the virtual camera inside the active car, and
 * stores a target point and an optional callback. Update then moves a runtime CameraParent object
 * toward target plus offset with SmoothDamp and keeps it aimed at the car position; in Inmediate
 * mode it also rescales the main camera's field of view by a per-car multiplier. Start must fill
 * currentCameras before TweenTo runs for any placement other than Garage_purchase.
 */
using System;
using System.Collections;
using System.Linq;
using Cinemachine;
using WELDALOR;
using UnityEngine;

public class GarageCamera : SceneSingleton<GarageCamera>
{
    /// <summary>
    /// The menu location a CameraSetup serves; TweenTo looks entries up by it, and Workshop_skin
    /// and Garage_purchase get their own priority handling.
    /// </summary>
    public enum Placement
    {
        Coppa,
        Main,
        Garage,
        Workshop_body,
        Workshop_wheel,
        Workshop_wheelPaint,
        Garage_purchase,
        Workshop_skin
    }

    /// <summary>
    /// Common entries are kept whatever the current aspect; the others are kept only when they
    /// equal currentAspect.
    /// </summary>
    public enum AspectRatio
    {
        Common,
        AR_4_3,
        AR_16_9
    }

    /// <summary>
    /// None skips the per-frame parenting and FOV work in Update. FocusPoint runs that work but
    /// matches no case in it, and Update's second switch treats it like None.
    /// </summary>
    public enum CameraMode
    {
        None,
        Tween,
        Inmediate,
        FocusPoint
    }

    /// <summary>
    /// Links one virtual camera to a placement and an aspect. TweenTo reads camera and placement;
    /// Update reads timeToReachTargetPos and timeTransition from the Main entry.
    /// </summary>
    [Serializable]
    public struct CameraSetup
    {
        public CinemachineVirtualCamera camera;
        public Placement placement;
        public AspectRatio aspect;
        [Tooltip("Local position offset from whatever object is defined in the 'follow' property of the camera")]
        public Vector3 offset;
        [Tooltip("The time in which the 'tween' transition will be executed")]
        public float timeTransition;
        [Tooltip("The intensity of the global 'MoveCameraInCircles' func")]
        public float sphereMovementIntensity;
        [Tooltip("The speed of the global 'MoveCameraInCircles' func")]
        public float speed;
        [Tooltip("The lerping used in the 'MoveCameraInCircles' func")]
        public float timeToReachTargetPos;
    }

    /// <summary>
    /// Divisor for the main camera's FOV in Inmediate mode, so a larger value narrows the view
    /// more: 43 / 4.3 = 10.
    /// </summary>
    [Serializable]
    public struct FOVCars
    {
        public CarID carid;
        public float fovMultiplier;
    }

    /// <summary>
    /// Raised after the Coppa transition has faded in, or 0.2 s after LaunchTransitionFinishedEvent
    /// starts.
    /// </summary>
    public static Action CoppaTransitionFinished;

    /// <summary>
    /// Virtual camera found inside the active car model. It is a field, so when no active car has
    /// one, the camera from the previous call is kept.
    /// </summary>
    private CinemachineVirtualCamera toVirtualCam;

    /// <summary>
    /// One-shot flag set by ForceGarage: the next TweenTo leaves every priority alone and then
    /// clears the flag.
    /// </summary>
    private bool forceInitState;

    public new Camera camera;

    public CameraSetup[] camerasSetup;

    /// <summary>
    /// camerasSetup filtered by aspect in Start. It is null until then.
    /// </summary>
    private CameraSetup[] currentCameras;

    private AspectRatio currentAspect;
    public CameraMode mode = CameraMode.None;
    [SerializeField] public FOVCars[] fov_Cars;
    /// <summary>
    /// Lens FOV of each camerasSetup entry as captured in Start, indexed like camerasSetup rather
    /// than currentCameras.
    /// </summary>
    private float[] virtualCamerasOriginalFOV;
    public float currentTimeTransition;
    private Vector3 target;

    public GameObject bodyWorkshopTarget;

    public GameObject skinTarget;

    public GameObject wheelTarget;
    public Vector3 offset;
    /// <summary>
    /// Distance from the x-damped camera position to the target. Update refreshes it each frame,
    /// and the next frame reads it.
    /// </summary>
    public float distanceToReachTargetPos;
    public float angleToReachTargetDir;
    /// <summary>
    /// Callback from TweenTo; it runs once, when the damped position meets the target, and is then
    /// cleared.
    /// </summary>
    private Action onTargetReached;

    /// <summary>
    /// The x-axis distance estimate and the full position damping both use this velocity, so both
    /// advance the same x component each frame.
    /// </summary>
    private Vector3 _currentVelocity;
    private Vector3 _currentVelocityRot;
    private Vector3 _currentVelocityRotRoll;
    /// <summary>
    /// When false, roll is damped toward 0 instead of toward the look rotation's roll.
    /// </summary>
    private bool smoothRoll;
    private float transitionVel;
    private float _fov_velocity;
    /// <summary>
    /// Latched true by a distance of 1 or less or by the target callback; only TweenTo resets it.
    /// </summary>
    private bool reachedTarget;
    private float distance;

    /// <summary>
    /// The intensity of the movement (Higher value means a bigger random radius)
    /// </summary>
    public float randomSphereMultiplier;

    /// <summary>
    /// The smoothing multiplier
    /// </summary>
    public float timeToReachTargetPos;

    /// <summary>
    /// The speed of the movement
    /// </summary>
    public float speed;

    private Vector3 nextRandomPos;
    public GameObject cameraParent;

    private Vector3 dampedPosition;

    protected override void Awake()
    {
        // Creates the object that Update moves and rotates. Awake then overwrites fov_Cars with
        // six fixed entries, so Inspector values for it do not survive.
        cameraParent = new GameObject("CameraParent");

        smoothRoll = false;

        base.Awake();

        fov_Cars = new FOVCars[6];

        fov_Cars[0] = new FOVCars()
        {
            carid = CarID.B3,
            fovMultiplier = 1.8f
        };
        fov_Cars[1] = new FOVCars()
        {
            carid = CarID.Shilo,
            fovMultiplier = 2.5f
        };
        fov_Cars[2] = new FOVCars()
        {
            carid = CarID.R3,
            fovMultiplier = 2.2f
        };
        fov_Cars[3] = new FOVCars()
        {
            carid = CarID.Raijin,
            fovMultiplier = 4.3f
        };
        fov_Cars[4] = new FOVCars()
        {
            carid = CarID.Zefyr,
            fovMultiplier = 3.1f
        };
        fov_Cars[5] = new FOVCars()
        {
            carid = CarID.Skeeta,
            fovMultiplier = 4.8f
        };

        // LivingRoomCameras shares this setup but does not react to car selection.
        if (this is LivingRoomCameras)
            return;

        UIGarage.CarSelected += OnCarSelected;
    }

    private void OnEnable()
    {
        // Every instance except LivingRoomCameras handles menu camera events. OnDisable removes
        // the handler and stops coroutines such as LaunchTransitionFinishedEvent.
        if (!(this is LivingRoomCameras))
            CameraController.EventFired += OnCameraEvent;
    }

    private void OnDisable()
    {
        CameraController.EventFired -= OnCameraEvent;
        StopAllCoroutines();
    }

    /// <summary>
    /// The camera moves that the menus ask for through CameraController.FireEvent.
    /// </summary>
    private void OnCameraEvent(string eventName, object[] args)
    {
        Placement placement;
        // Four event names map to placements; any other name returns before the mode changes.
        switch (eventName)
        {
            case CameraController.CAMERA_GARAGE: placement = Placement.Garage; break;
            case CameraController.CAMERA_CAR_PURCHASED: placement = Placement.Garage_purchase; break;
            case CameraController.CAMERA_MODE_CHECK_BOX:
            case CameraController.CAMERA_INIT_HIGHLIGHT_RECTRANSFORMS: placement = Placement.Main; break;
            default: return;
        }
        SetTransition();
        TweenTo(placement, FindObjectOfType<GarageDummiesReferences>().carPosition.position);
    }

    private CameraSetup[] GetCurrentCameras()
    {
        // While currentAspect keeps its default of Common, only Common entries pass the filter.
        return camerasSetup.Where(x => x.aspect == currentAspect || x.aspect == AspectRatio.Common).ToArray();
    }

    private CameraSetup GetCameraByPlacement(Placement placement)
    {
        // Returns a default CameraSetup with a null camera when no entry matches.
        return currentCameras.FirstOrDefault(x => x.placement == placement);
    }

    private void OnCarSelected(CarStatus car)
    {
        // Only switches to Tween mode; the target stays whatever the last TweenTo set.
        SetTransition();
    }

    private void Start()
    {
        if (this is LivingRoomCameras)
            return;

        // Must run before TweenTo, which reads currentCameras for Main.
        currentCameras = GetCurrentCameras();

        TweenTo(Placement.Main, FindObjectOfType<GarageDummiesReferences>().carPosition.position);

        // Captured after the first TweenTo, which changes priorities but not lenses.
        virtualCamerasOriginalFOV = new float[camerasSetup.Length];

        for (int i = 0; i < camerasSetup.Length; i++)
        {
            virtualCamerasOriginalFOV[i] = camerasSetup[i].camera.m_Lens.FieldOfView;
        }

        var selectedCar = ManagerDAO.Instance.PlayerInfo.selectedCar;
        var car = FindObjectOfType<GarageDummiesReferences>().GetCarStatusByID(selectedCar);
        car.isEquiped = true;
    }

    private void DoCoppaTransitionToMainMenu()
    {
        // Under a 0.25 s hard fade, the next TweenTo skips priority changes and snaps to the Coppa
        // placement. carPosition's first child is hidden, then a 1.5 s soft fade leads to
        // OnCoppaLoadingDisabled.
        UIFade.Instance.DoHardTransition(.25f, () =>
        {
            var references = FindObjectOfType<GarageDummiesReferences>();

            ForceGarage();
            SetInmediate();
            TweenTo(Placement.Coppa, references.carPosition.position);
            references.carPosition.GetChild(0).gameObject.SetActive(false);

            UIFade.Instance.DoSoftTransition(1.5f, OnCoppaLoadingDisabled);
        }, 0, true);
    }

    public void ForceGarage()
    {
        forceInitState = true;
    }

    private void OnCoppaLoadingDisabled()
    {
        var references = FindObjectOfType<GarageDummiesReferences>();

        // Hides carPosition's last child, then returns to Inmediate mode with smooth roll before
        // the slider closes and the event fires.
        references.carPosition
            .GetChild(references.carPosition.childCount - 1)
            .gameObject.SetActive(false);
        SetInmediate();
        SetSmootRoll(true);

        MainMenuManager.Instance.OnTransitionSliderClose();

        CoppaTransitionFinished?.Invoke();
    }

    private IEnumerator LaunchTransitionFinishedEvent()
    {
        // Waits 0.2 s, then hides the same child and raises the same event as
        // OnCoppaLoadingDisabled, without changing the camera mode.
        yield return new WaitForSeconds(0.2f);

        var references = FindObjectOfType<GarageDummiesReferences>();

        references.carPosition
            .GetChild(references.carPosition.childCount - 1)
            .gameObject.SetActive(false);

        CoppaTransitionFinished?.Invoke();
    }

    public void TweenTo(Placement placement, Vector3 target = default(Vector3), Action onTargetReached = null)
    {
        var references = FindObjectOfType<GarageDummiesReferences>();

        // Garage_purchase is looked up in the full camerasSetup, so it is found whatever the
        // aspect. For other placements with no currentCameras entry, the camera is null and no
        // priority changes.
        var cameraSetup = placement == Placement.Garage_purchase
            ? camerasSetup.FirstOrDefault(x => x.placement == Placement.Garage_purchase)
            : currentCameras.FirstOrDefault(x => x.placement == placement);

        var potentialVirtualCam = cameraSetup.camera;

        // Checks each active car model in pool order, so the last one holding a virtual camera
        // wins.
        for (var i = 0; i < references.carsPool.Length; i++)
        {
            var car = references.carsPool[i];

            if (car.carModel.activeInHierarchy)
            {
                var carVirtualCam = car.transform.GetComponentInChildren<CinemachineVirtualCamera>();

                if (carVirtualCam != null)
                    toVirtualCam = carVirtualCam;
            }
        }

        if (!forceInitState)
        {
            if (toVirtualCam != null)
            {
                foreach (var t in camerasSetup)
                {
                    var currentCamera = t.camera;

                    // Cinemachine shows the live virtual camera with the highest priority. For
                    // skin and purchase, the setup camera with the same transform name as the
                    // placement camera gets 101 and the others get 99, so those names must be
                    // unique.
                    if (cameraSetup.placement == Placement.Workshop_skin ||
                        cameraSetup.placement == Placement.Garage_purchase)
                    {
                        if (currentCamera.transform.name == cameraSetup.camera.transform.name)
                            currentCamera.m_Priority = 101;
                        else
                            currentCamera.m_Priority = 99;
                    }
                }

                if (potentialVirtualCam != null)
                {
                    // At 98 the car camera sits below all setup cameras. For other placements the
                    // placement camera gets 10 over the car camera's 0, and the other setup
                    // cameras keep their earlier priorities.
                    if (cameraSetup.placement == Placement.Workshop_skin ||
                        cameraSetup.placement == Placement.Garage_purchase)
                        toVirtualCam.m_Priority = 98;
                    else
                    {
                        potentialVirtualCam.m_Priority = 10;
                        toVirtualCam.m_Priority = 0;
                    }
                }
            }
        }
        else
        {
            // A forced call changes no priorities but still sets the target below.
            forceInitState = false;
        }

        this.target = target;
        this.onTargetReached = onTargetReached;
        currentTimeTransition = 0;
        reachedTarget = false;
    }

    private void Update()
    {
        // Looked up every frame; with no GarageDummiesReferences in the scene, Update logs and
        // does nothing.
        var references = FindObjectOfType<GarageDummiesReferences>();

        if (references == null)
        {
            Debug.Log("GarageDummiesReferences is NULL in GarageCamera script");
            return;
        }

        if (mode != CameraMode.None)
        {
            // While a mode is active, the camera rides under cameraParent, which is moved and
            // rotated below.
            transform.parent = cameraParent.transform;

            for (var i = 0; i < references.carsPool.Length; i++)
            {
                var carStatus = references.carsPool[i];

                // fov_Cars is matched by index, so a car's multiplier applies only when carsPool
                // lists the cars in the same order as Awake.
                if (fov_Cars[i].carid == carStatus.carID)
                {
                    switch (mode)
                    {
                        case CameraMode.Inmediate:
                            // Main's FOV is reset to its captured value plus 3, then damped toward
                            // that value divided by the car's multiplier. For example, 40 becomes
                            // 43, and for B3 (1.8) the goal is about 23.9.
                            currentCameras.FirstOrDefault(x => x.placement == Placement.Main).camera.m_Lens.FieldOfView =
                                virtualCamerasOriginalFOV[Array.FindIndex(camerasSetup, x => x.placement == Placement.Main)]
                                    + 3f;
                            var camerasetup = currentCameras.FirstOrDefault(x => x.placement == Placement.Main); 
                            var aux = camerasetup.camera.m_Lens.FieldOfView / fov_Cars[i].fovMultiplier;
                            GetVirtualCamera().m_Lens.FieldOfView = Mathf.SmoothDamp(
                                GetVirtualCamera().m_Lens.FieldOfView,
                                aux,
                                ref _fov_velocity, camerasetup.timeToReachTargetPos);
                            break;

                        case CameraMode.Tween:
                            currentTimeTransition =
                                Mathf.Min(currentTimeTransition + Time.deltaTime);
                            break;
                    }
                }
            }
        }

        // Uses the distance from the previous frame; once true, it stays true until TweenTo.
        reachedTarget = reachedTarget || distanceToReachTargetPos <= 1;
        float samp;
        switch (mode)
        {
            case CameraMode.Tween:

                // Only x is damped here, so the distance mixes the damped x with the camera's own
                // y and z.
                samp = Mathf.SmoothDamp(transform.position.x,
                    GetTarget().x,
                    ref _currentVelocity.x, timeToReachTargetPos);
                distanceToReachTargetPos = Vector3.Distance(new Vector3(samp, transform.position.y, transform.position.z), GetTarget());
                // Also advances the transition by deltaTime over the Main setup's timeTransition:
                // with 2 s it grows 0.5 per second, and a timeTransition of 0 gives infinity.
                currentTimeTransition =
                    Mathf.Min(currentTimeTransition +
                              Time.deltaTime /
                              camerasSetup.FirstOrDefault(x => x.placement == Placement.Main).timeTransition);
                break;
            default:
                samp = Mathf.SmoothDamp(transform.position.x,
                    GetTarget().x,
                    ref _currentVelocity.x, timeToReachTargetPos);
                
                distanceToReachTargetPos = Vector3.Distance(new Vector3(samp, transform.position.y, transform.position.z), GetTarget());
                break;
        }

        var p = GetTarget();

        // The position the parent takes this frame; offset here is the component's own field, not
        // a CameraSetup's.
        dampedPosition = Vector3.SmoothDamp(transform.position, p, ref _currentVelocity, timeToReachTargetPos);

        // Fires the callback once the damped position reaches the target, then clears it
        // so it runs only once.
        if (onTargetReached != null &&
            dampedPosition == p)
        {
            // Reached through Unity's Vector3 ==, which counts vectors closer than about 1e-5 as
            // equal. Setting the latch here also lets Inmediate mode finish below.
            reachedTarget = true;
            onTargetReached();
            onTargetReached = null;
        }

        // Yaw of the camera and of the car in the XZ plane. DeltaAngle gives the signed shortest
        // gap in -180..180: a camera facing +x (0°) and a car facing +z (90°) give 90.
        var currentAngleRad =
            Mathf.Atan2(transform.forward.z, transform.forward.x);
        var targetAngleRad =
            Mathf.Atan2(references.carPosition.forward.z,
                references.carPosition.forward.x);
        angleToReachTargetDir = Mathf.DeltaAngle(currentAngleRad * Mathf.Rad2Deg, targetAngleRad * Mathf.Rad2Deg);

        // LookRotation's default up is Vector3.up, so both branches give the same rotation;
        // smoothRoll matters only in the roll damping below.
        var targetRot = smoothRoll
            ? Quaternion.LookRotation(references.carPosition.position - transform.position)
            : Quaternion.LookRotation(references.carPosition.position - transform.position,
                Vector3.up);

        cameraParent.transform.position = dampedPosition;
        // Inmediate ends once the target is reached and the parent's Euler angles match the look
        // rotation. The camera is then unparented and stops following cameraParent.
        if (mode == CameraMode.Inmediate && reachedTarget && cameraParent.transform.eulerAngles == targetRot.eulerAngles)
        {
            mode = CameraMode.None;
            transform.parent = null;
        }

        // Angles are read from the camera itself and damped in half the position time. Without
        // smoothRoll, roll returns to 0 over 1 − groundSize/500 + 0.5 s: an 11×1×1 box (magnitude
        // ≈ 11.09) gives about 1.48 s.
        cameraParent.transform.rotation = Quaternion.Euler(Mathf.SmoothDampAngle(
                transform.eulerAngles.x,
                targetRot.eulerAngles.x,
                ref _currentVelocityRot.x, timeToReachTargetPos * .5f),
            Mathf.SmoothDampAngle(transform.eulerAngles.y,
                targetRot.eulerAngles.y,
                ref _currentVelocityRot.y, timeToReachTargetPos * .5f),
            smoothRoll
                ? Mathf.SmoothDampAngle(transform.eulerAngles.z,
                    targetRot.eulerAngles.z,
                    ref _currentVelocityRot.z, timeToReachTargetPos * .5f)
                : Mathf.SmoothDampAngle(transform.eulerAngles.z, 0, ref _currentVelocityRotRoll.z,
                    (1 - references.ground.bounds.size.magnitude / 500) + 0.5f));

        if (GetComponent<GarageDummiesReferences>() != null)
        {
            // Runs only when this object also carries GarageDummiesReferences; it moves the camera
            // around its parent's position.
            MoveCameraInCircles();
        }
    }

    private void CalculateNextRandomPosition()
    {
        // An offset inside a box of ±m on x and z and ±m/2 on y; for example, m = 2 keeps y in
        // -1..1.
        nextRandomPos =
            new Vector3(UnityEngine.Random.Range(-randomSphereMultiplier, randomSphereMultiplier),
                UnityEngine.Random.Range(-randomSphereMultiplier * .5f, randomSphereMultiplier * .5f),
                UnityEngine.Random.Range(-randomSphereMultiplier, randomSphereMultiplier));
    }

    public CinemachineVirtualCamera GetVirtualCamera()
    {
        // Falls back to camerasSetup before Start fills currentCameras. The aspect must equal
        // currentAspect exactly, and the result is a null camera when nothing matches.
        return (currentCameras ?? this.camerasSetup)
            .FirstOrDefault(x =>
                x.placement == Placement.Main && x.aspect == currentAspect).camera;
    }

    public void SetInmediate()
    {
        mode = CameraMode.Inmediate;
    }

    public void SetTransition()
    {
        mode = CameraMode.Tween;
    }

    public void SetSmootRoll(bool toogle)
    {
        smoothRoll = toogle;
    }

    public Vector3 GetTarget()
    {
        // Adds this component's offset field, not a CameraSetup offset.
        return target + offset;
    }

    /// <summary>
    /// The global func that is responsible for creating the circle movement when you are in the Garage Scene, always!!!! DO NOT DELETE IT!!!!
    /// </summary>
    private void MoveCameraInCircles()
    {
        // Calculates velocity to travel next position. Dividing by the speed gives a constant high velocity all the time.
        var velocity = (nextRandomPos / speed) * Time.deltaTime;

        // Transform moving to next position taking into account smooth time
        transform.position = Vector3.SmoothDamp(transform.position, transform.parent.transform.position + nextRandomPos,
            ref velocity, timeToReachTargetPos);

        // Calculate next position when reached current target position
        if (transform.position == (transform.parent.transform.position + nextRandomPos))
        {
            // This function contains what to do with the next generated next position
            CalculateNextRandomPosition();
        }
    }
}
