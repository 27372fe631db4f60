/*
 * Scales both the projection plane and the rotation blend by tilt. In LateUpdate it points tip
 * along target's up.
 */
using UnityEngine;

public class FloatingElasticAxis : FloatingAxis
{
    public Transform tip;

    private void LateUpdate()
    {
        tip.forward = target.up;
    }

    protected override void UpdateAction()
    {
        // For example, a parent tilted 45° from upRef's up gives 0.5. Aligned gives 0, which
        // leaves target's rotation unchanged.
        float scale = Vector3.Angle(transform.parent.up, upRef.up) / 90;
        Vector3 forward = Vector3.ProjectOnPlane(target.parent.transform.forward, Vector3.Lerp(Vector3.up, upRef.up, scale));
        Quaternion newRot = Quaternion.LookRotation(forward, Vector3.up);

        target.rotation = Quaternion.Lerp(target.rotation, newRot, scale);
    }
}
