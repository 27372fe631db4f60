/*
 * Turns physics contacts between this object and the player or traffic layers into calls on the
 * player car's CarParticles. Enter and stay start the effect at the first contact point with an
 * impact strength, and exit stops it.
 */
using UnityEngine;

public class CarCollisionController : MonoBehaviour
{
    private CarParticles carParticles;

    private void Start()
    {
        // Looked up once; if the player car has no CarParticles child, every collision handler
        // returns early.
        carParticles = ActionPhaseLogic.activeInstance.PlayerCar.GetComponentInChildren<CarParticles>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (!carParticles)
            return;

        if (collision.transform.gameObject.layer == (int)UnityLayer.Player ||
            collision.transform.gameObject.layer == (int)UnityLayer.Traffic)
        {
            // Sums the absolute dot product of each contact normal with the total impulse; two
            // contacts with normal (0,1,0) and impulse (0,5,0) give 10.
            float momentum = 0;
            for (int j = 0; j < collision.contacts.Length; j++)
            {
                momentum += Mathf.Abs(Vector3.Dot(collision.contacts[j].normal, collision.impulse));
            }
            carParticles.StartPlayParticles_car_health(collision.contacts[0].point, momentum);

        }
    }


    private void OnCollisionStay(Collision collision)
    {
        if (!carParticles)
            return;

        if (collision.transform.gameObject.layer == (int)UnityLayer.Player ||
            collision.transform.gameObject.layer == (int)UnityLayer.Traffic)
        {
            float momentum = 0;
            for (int j = 0; j < collision.contacts.Length; j++)
            {
                momentum += Mathf.Abs(Vector3.Dot(collision.contacts[j].normal, collision.impulse));
            }
            carParticles.StartPlayParticles_car_health(collision.contacts[0].point, momentum);

        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (!carParticles)
            return;

        if (collision.transform.gameObject.layer == (int)UnityLayer.Player ||
            collision.transform.gameObject.layer == (int)UnityLayer.Traffic)
        {
            
            carParticles.StopPlayParticles_car_health();
        }
    }
}
