/*
 * Places four particle systems beside a vehicle's tires and switches each one on or off every
 * frame from that wheel's ground contact, skid flag and the body's speed.
 * Initialize_TireAdditionalVFX stores the controller and moves array entries 0 to 3 onto the
 * front-left, front-right, rear-left and rear-right tires, and Update then runs CheckWheels only
 * while a controller is set. Deinitialize_TireAdditionalVFX stops the effects and clears the
 * controller, which ends the per-frame checks.
 */
using UnityEngine;
using EVP;

public class AIM_TireAdditionalVFX : MonoBehaviour 
{
    public ParticleSystem[] AdditionalWheelVFX;

    public Vector3 WheelPositionOffset;

    private VehicleController _vehicleController;

    private void Play_AdditionalWheelVFX()
    {
        if(AdditionalWheelVFX == null)
            return;

        for (int i = 0; i < AdditionalWheelVFX.Length; i++)
        {
            AdditionalWheelVFX[i].Play();
        }
    }

    private void Stop_AdditionalWheelVFX()
    {
        if(AdditionalWheelVFX == null)
            return;
        
        for (int i = 0; i < AdditionalWheelVFX.Length; i++)
        {
            AdditionalWheelVFX[i].Stop();
        }
    }

    public void Initialize_TireAdditionalVFX(VehicleController vehicleController, float tireWidth)
    {
        // A null array returns before the controller is stored, so Update never checks; otherwise
        // the array needs at least four entries.
        if(AdditionalWheelVFX == null)
            return;

        _vehicleController = vehicleController;    

        RepositionVFX(_vehicleController.frontLeftWheel.tire.transform, AdditionalWheelVFX[0], tireWidth);
        RepositionVFX(_vehicleController.frontRightWheel.tire.transform, AdditionalWheelVFX[1], tireWidth);     
        RepositionVFX(_vehicleController.rearLeftWheel.tire.transform, AdditionalWheelVFX[2], tireWidth);       
        RepositionVFX(_vehicleController.rearRightWheel.tire.transform, AdditionalWheelVFX[3], tireWidth);
    }

    public void Deinitialize_TireAdditionalVFX()
    {
        if(AdditionalWheelVFX == null)
            return;

        Stop_AdditionalWheelVFX();
        _vehicleController = null;
    }

    private void RepositionVFX(Transform wheelPosition, ParticleSystem vfx, float tireWidth)
    {
        if(vfx == null)
            return;

        // The tire's side is the sign of its x in this object's local space, and Mathf.Sign gives
        // 1 for zero, so a centred tire counts as right. With tireWidth 0.2 and offset x 0.05,
        // posX is 0.25 on the right and -0.25 on the left.
        float posX = Mathf.Sign(transform.InverseTransformPoint(wheelPosition.transform.position).x) == 1 ? tireWidth + WheelPositionOffset.x : - tireWidth - WheelPositionOffset.x;
        Vector3 WheelVFX_localPosition = new Vector3(posX, WheelPositionOffset.y, WheelPositionOffset.z);
        
        vfx.transform.position = wheelPosition.TransformPoint(WheelVFX_localPosition);
        // Points the effect outward, along this object's right for right-side tires and its left
        // for left-side ones.
        vfx.transform.forward = this.transform.right.normalized * Mathf.Sign(transform.InverseTransformPoint(wheelPosition.transform.position).x);
        
        vfx.transform.SetParent(wheelPosition, true);
        // Parenting keeps the world pose, then local x and z are negated, so (0.3, 0.1, 0.2)
        // becomes (-0.3, 0.1, -0.2).
        vfx.transform.localPosition = Vector3.Scale(vfx.transform.localPosition, new Vector3(-1, 1, -1));        
    }

    private void CheckWheels()
    {
        if(AdditionalWheelVFX == null)
            return;

        // Each effect plays only while its wheel is grounded, flagged as skidding and the body
        // moves faster than 1 unit per second; otherwise it is stopped.
        if(_vehicleController.frontLeftWheel.isGrounded && _vehicleController.frontLeftWheel.driftSkidmark && _vehicleController.vehicleRigidbody.velocity.magnitude > 1.0f)
            AdditionalWheelVFX[0].Play();
        else
            AdditionalWheelVFX[0].Stop();

        if(_vehicleController.frontRightWheel.isGrounded && _vehicleController.frontRightWheel.driftSkidmark && _vehicleController.vehicleRigidbody.velocity.magnitude > 1.0f)
            AdditionalWheelVFX[1].Play();
        else
            AdditionalWheelVFX[1].Stop();

        if(_vehicleController.rearLeftWheel.isGrounded && _vehicleController.rearLeftWheel.driftSkidmark && _vehicleController.vehicleRigidbody.velocity.magnitude > 1.0f)
            AdditionalWheelVFX[2].Play();
        else
            AdditionalWheelVFX[2].Stop();

        if(_vehicleController.rearRightWheel.isGrounded && _vehicleController.rearRightWheel.driftSkidmark && _vehicleController.vehicleRigidbody.velocity.magnitude > 1.0f)
            AdditionalWheelVFX[3].Play();
        else
            AdditionalWheelVFX[3].Stop();
    }

    private void Update()
    {
        if (_vehicleController != null)
            CheckWheels();
    }
}
