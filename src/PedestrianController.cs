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

    /// <summary>
    /// Takes the walker's Animator and Rigidbody; its locomotion drives that Animator.
    /// </summary>
    private void Start()
    {
        animator = GetComponent<Animator>();
        body = GetComponent<Rigidbody>();
        locomotion = new Locomotion(animator);
    }

    /// <summary>
    /// The walk animation follows the body's speed and the direction given.
    /// </summary>
    private void Update()
    {
        speed = body.velocity.magnitude;
        locomotion.Do(speed, direction);
    }
}
