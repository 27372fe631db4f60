/*
 * Sits on each car object and, on Awake, looks up the car's CarInfo by carID and has
 * ManagerCustomization load and apply its saved customization, passing true for every car except a
 * CarStatus_ActionPhase. It also listens for scene loads for as long as it lives, making its
 * Rigidbody kinematic in every scene except one named "Garage". The rest is data for the garage
 * preview and thumbnail cameras, an obsolete body-colouring path, and empty virtual camera hooks
 * that subclasses override.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Represents status attached to every car 
/// </summary>
public class CarStatus : MonoBehaviour
{
    /// <summary>
    /// Key used by ManagerCarInfo to find this car's CarInfo; it must be set before Awake runs.
    /// </summary>
    public CarID carID;

    public CarInfo carInfo { get; private set; } 
    public Rigidbody carRigidbody { get; private set; }

    /// <summary>
    /// Written only by ApplyColor.
    /// </summary>
    public Color selectedColor { get; private set; }
    public Renderer colorMesh;
    public GameObject carModel;

    [Header("Garage")]
    public Vector3 carLocalPosition;
    public float carLocalRotationInGarage;
    /// <summary>
    /// Not serialized, so these flags start false whenever the object is loaded or instantiated.
    /// </summary>
    [NonSerialized] public bool isEquiped;
    [NonSerialized] public bool locked;
    [NonSerialized] public bool owned;
    public CarReferences references;
    [Tooltip("A wheel's resting position and the gap between wheel and ground, for the preview car's shadow")]
    public Vector3 initialWheelPos;
    public float wheelOffset;

    [Header("Camera Positions")]
    [Tooltip("Position for camera in the Garage minature")]
    public Transform minatureCameraPosition;

    [Header("Position for camera in the Garage SkinThumbnails")]
    public Transform skinThumbnailCameraPos;

    [Header("Position for camera in the Garage custom skin thumbnails")]
    public Transform customSkinThumbCamPos;

    protected virtual void Awake()
    {
        Init();
    }

    public void Init()
    {
        ApplyCustomization();
    }

    private void ApplyCustomization()
    {
        carInfo = ManagerCarInfo.Instance.GetCarInfoByCarID(carID);
        // The car driven (the play scene's) takes its full wheels; the garage's cars are dummies.
        Customization.ManagerCustomization.Instance.LoadAndApplyCarCustomization(this, !(this is CarStatus_ActionPhase));

        // Removing before adding keeps a single subscription if Init runs more than once.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;

        // StopRigidbody, OnSceneLoaded and shouldFloat all need a Rigidbody; carRigidbody stays
        // null on a car without one.
        if (TryGetComponent(out Rigidbody rigidbody))
        {
            carRigidbody = rigidbody;
        }
    }

    /// <summary>
    /// Loading "Garage" makes the body dynamic again; any other scene name leaves it kinematic,
    /// unmoved by physics.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode) => StopRigidbody(scene.name != "Garage");

    protected virtual void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    public void StopRigidbody(bool action)
    {
        // True sets isKinematic, so forces and collisions no longer move the body.
        carRigidbody.isKinematic = action;
    }

    /// <summary>
    /// A floating car keeps still where it is put (a preview).
    /// </summary>
    public bool shouldFloat { set { StopRigidbody(value); } }

    [Obsolete]
    public void ApplyColor(Color _color)
    {
        // One colour serves as both paint colours; the second is only logged.
        ApplyColor(_color, _color);
    }

    [Obsolete]
    private void ApplyColor(Color _color, Color _colorB)
    {
        if (colorMesh != null)
        {
            try
            {
                Tools.Debug.LogMethod((_color, _colorB), this);

                if (carInfo != null)
                {
                    // CarInfo.GetSavedGame sets defaultCarPaintColor to transparent black for an
                    // active car not yet owned, which equals default, so such a car is painted
                    // white whatever colour is passed.
                    if (carInfo.defaultCarPaintColor == default)
                    {
                        selectedColor = Color.white;
                    }
                    else
                    {
                        // Only in the editor and only for this car, a transparent black input is
                        // shown as white.
                        if (Application.isEditor && carInfo.carID == CarID.LOTUS_ELISE_NON_PERFORMANCE)
                        {
                            //To test the color in Editor
                            selectedColor = _color == new Color(0, 0, 0, 0) ? Color.white : _color;
                        }
                        else
                        {
                            selectedColor = _color;
                        }
                    }
                }
                else
                {
                    // With no CarInfo the colour is stored, but no material is changed.
                    Debug.LogError($"There was a problem with the carInfo, ignoring so you can test");
                    selectedColor = _color;
                    Debug.LogError($"carInfo is null {carInfo == null} {transform.name} {_color} {_colorB}");
                    return;
                }

                try
                {
                    // Renderer.material gives this renderer its own material instance, so the
                    // colour affects only this car's mesh.
                    if (colorMesh != null)
                        if (colorMesh.material.HasProperty("_Color"))
                            colorMesh.material.color = selectedColor;
                        else
                            Debug.LogError("Impossible to color the car, no '_color' property");
                }
                catch (Exception e)
                {
                    Debug.LogError($"There was some issue coloring the body, we keep the default colouring and we must review this car {e}");
                    Debug.LogError($"mesh '{colorMesh}'  mesh material '{colorMesh.material}' color '{selectedColor}' exception '{e}'");
                }
            }
            catch (Exception ex)
            {
                Debug.LogError($"what's going on with the code {ex}");
            }
        }
        else
        {
            Debug.LogError($"mesh exists = 'null' ({transform.name})" +
                $". Please make this part renderable and place it's mesh inside CarGarageController class, in the inspector");
        }
    }

    /// <summary> You can be sure that the colorMesh is now valid </summary>
    public void FindColorMesh()
    {
        if (colorMesh != null)
            return;

        // Picks the first body renderer whose material has a _Color property; when none has one,
        // colorMesh stays null.
        if (references.body.Any(r => r.material.HasProperty("_Color")))
            colorMesh = references.body.Where(r => r.material.HasProperty("_Color")).First();
        else
            Debug.LogError($"There is no 'Main Color' in this car, remember to add it to this list. And place in in the Body Hierarchy");
    }

    /// <summary> To be interited, if necessary for extra </summary>
    public virtual void EnterGameplayCamera()
    {

    }

    /// <summary> To be interited, if necessary for extra </summary>
    public virtual void ExitGameplayCamera()
    {

    }

    /// <summary>
    /// The base versions of these camera hooks do nothing and GetCurrentCamera returns null, so
    /// callers must handle a car without its own camera.
    /// </summary>
    public virtual void ToggleCurrentCamera(bool activate)
    {

    }

    public virtual Camera GetCurrentCamera()
    {
        return null;
    }

    /// <summary>
    /// Class containing all the references in the car.
    /// </summary>
    [System.Serializable]
    public class CarReferences
    {
        /// <summary>
        /// Groups the car's parts by role; body is where FindColorMesh searches for the paintable
        /// renderer.
        /// </summary>
        public Renderer[] body;
        public Renderer[] extraBodies;
        public Renderer[] interior;
        public Renderer[] details;
        public Renderer[] glass;
        public Renderer[] licensePlate;
        public Renderer[] shadow;
        /// <summary>
        /// Wheels and callipers are held as GameObjects rather than renderers.
        /// </summary>
        public GameObject[] wheels;
        public GameObject[] callipers;
    }
}
