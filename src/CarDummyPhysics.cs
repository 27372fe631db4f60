/*
 * Keeps wheel meshes lined up with their WheelColliders and pushes steering angles into the
 * colliders every frame. When rendering updates are off, it moves a shadow to follow the car's
 * height instead. It also sets a stopped flag once the car stops rising between frames.
 */
using UnityEngine;

[System.Serializable]
public class DummyWheel
{
	public float 			steerAngle;
	public WheelCollider 	wheelCollider;
	public Transform		wheelVisuals;
	public Transform 		wheelCalliperVisuals;

	private Vector3 		worldWheelPosition;
	private Quaternion 		worldWheelRotation;

	/// <summary>
	/// Copies the collider's world pose onto the wheel mesh and, when one is set, the caliper mesh.
	/// </summary>
	public void RepositionWheel()
	{
		wheelCollider.GetWorldPose (out worldWheelPosition, out worldWheelRotation);
		wheelVisuals.SetPositionAndRotation (worldWheelPosition, worldWheelRotation);

		if(wheelCalliperVisuals != null)
		{
			wheelCalliperVisuals.SetPositionAndRotation(worldWheelPosition, worldWheelRotation);
		}
		
	}
}

public class CarDummyPhysics : MonoBehaviour 
{
	#region Public Variables

	public DummyWheel[]		wheels;
	public bool 			updateRenderWheels { get; private set; }


	#endregion

	#region Private Variables

	private CarStatus 		carStatus;

	[HideInInspector]public ForceShadowPos shadow = null;
	private int framesToStopRbody = 30;
	private int frameCounter = 0;

	private float lastCarY;
	public bool stopped = false;

	#endregion

	#region MonoBehaviour Methods

	void Awake ()
	{
		carStatus = GetComponent<CarStatus> ();
	}

	/// <summary>
	/// Runs once when the component is enabled, so wheels line up even while updateRenderWheels is
	/// off.
	/// </summary>
	void OnEnable()
	{
		RepositionWheels ();
	}

    public void SetUpdateRenderWheels(bool state)
    {
        updateRenderWheels = state;
    }

	void OnDisable()
	{
	}

	public void SetCarShadow(ForceShadowPos _shadow)
	{
		shadow = _shadow;
	}

	void Update ()
	{
		if (wheels.Length > 0)
		{
			for (int i = 0; i < wheels.Length; i++)
			{
				wheels [i].wheelCollider.steerAngle = wheels [i].steerAngle;
            }
        }

        if (updateRenderWheels)
        {
            RepositionWheels();
        }
        else
        {
            // Skipped on every 30th frame, including frame 0, because frameCounter % 30 is zero
            // there.
            if (shadow != null && frameCounter % framesToStopRbody != 0 && wheels.Length > 0) // shadow motion update to car motion
            {
                // Height offset built from the rest wheel position, suspension travel and
                // wheelOffset. The shadow goes that far below or above the car's y.
                float weldDistY = (carStatus.initialWheelPos.y - wheels[0].wheelCollider.suspensionDistance) - carStatus.wheelOffset;
                shadow.SetPosToRbody(this.transform.position.y - weldDistY);
            }

            if (wheels.Length > 0 && transform.localScale.x != -1 && frameCounter > 30)
            {
				// A zero lastCarY skips the first sample. After that, any rise under 0.3 units, or
				// any fall, sets stopped, and nothing here clears it.
				if (lastCarY != 0 && transform.position.y - lastCarY < 0.3f)
                    stopped = true;
                lastCarY = transform.position.y;
            }
        }

        ++frameCounter;
    }

	[ContextMenu("Reposition Wheels")]
	public void RepositionWheels()
	{
		for (int i = 0; i < wheels.Length; i++)
		{
			wheels [i].RepositionWheel ();
		}
	}
	#endregion
}
