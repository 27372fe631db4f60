using UnityEngine;

public class FloatingAxis : MonoBehaviour
{
    public Transform upRef;
    public Transform target;

    private void Update()
    {
        UpdateAction();
    }

    protected virtual void UpdateAction()
    {
        float scale = 0;
        // With scale fixed at 0 this always projects onto the world horizontal plane.
        Vector3 forward = Vector3.ProjectOnPlane(target.parent.transform.forward, Vector3.Lerp(Vector3.up, upRef.up, scale));

        Quaternion newRot = Quaternion.LookRotation(forward, Vector3.up);
        target.rotation = newRot;
    }
}
