using UnityEngine;

public class PedestrianController : MonoBehaviour
{
    protected Animator animator;

    private float speed;

    /// <summary>
    /// Public, unlike speed, so the inspector or other components can set it.
    /// </summary>
    public float direction;

    private Locomotion locomotion;

    private Rigidbody body;
}
