/*
 * Moves a car's dust and sparks particle systems to where it is hit, and fades its bodywork
 * particles by speed every frame. Init must run first: it finds a CarStatus, hides the bodywork
 * particles and subscribes to ActionPhaseLogic's car input, which OnDisable undoes. The collision
 * methods take a Unity Collision from their caller and share impactVelocity, which each of them
 * may replace. Only a speed above GameConfig's thresholdParticlesCarVelocity moves the particles
 * to a contact; below it they ease back toward local x = 0.
 */
using UnityEngine;

public class CarParticles: MonoBehaviour
{
    public BodyworkParticles bodyworkParticles;
    public ParticleSystem dustParticleSystem;
    public ParticleSystem sparksParticleSystem;

    CarStatus carStatus;

    Vector3 impactVelocityVector;
    float thresholdParticlesCarVelocity;
    float impactVelocity;

    void OnDisable()
    {
        Deinitialize();
    }

    private void Update()
    {
        ColorBodywork();
    }

    public void Init()
    {
        // FindObjectOfType returns the first active CarStatus in the scene, not necessarily one on
        // this object, and ColorBodywork reads that car's velocity.
        carStatus = FindObjectOfType<CarStatus>();

        if (carStatus != null)
        {
            if (bodyworkParticles != null)
            {
                // Bodywork particles start invisible until ColorBodywork raises the alpha from the
                // speed.
                bodyworkParticles.SetAlpha(0.0f);
            }

            thresholdParticlesCarVelocity = GameConfig.Instance.thresholdParticlesCarVelocity;
            // The handler is only subscribed when a CarStatus was found; Deinitialize removes it
            // either way, and removing a handler that was never added does nothing.
            ActionPhaseLogic.Instance.NewCarInput += OnNewCarInput;
        }
        else
        {
            Debug.LogError("CarParticles unable to find carStatus from player, not able to do anything");
        }
    }

    public void Deinitialize()
    {
        ActionPhaseLogic.Instance.NewCarInput -= OnNewCarInput;
    }

    private void OnNewCarInput(AIM_CarInput carInput)
    {
        impactVelocityVector = carInput.rigidbodyVelocity;
        // Each input frame overwrites the stored impact speed with the car's own speed, so between
        // hits it follows the car.
        impactVelocity = GetSpeedMS(carInput.rigidbodyVelocity);
    }

    public void CollisionEnter(Collision collision)
    {
        impactVelocityVector = collision.relativeVelocity;
        impactVelocity = GetSpeedMS(collision.relativeVelocity);

        // The speed must be strictly above the threshold: a hit exactly at it moves nothing.
        if (impactVelocity > thresholdParticlesCarVelocity)
        {
            //get the collisions points and create the particles
            foreach (ContactPoint contact in collision.contacts)
            {
                // Dust sits 1.5 units back from the contact point along the reversed contact
                // normal; sparks sit exactly on the point.
                if (dustParticleSystem != null)
                    dustParticleSystem.transform.position = contact.point - (1.5f * contact.normal);

                if (sparksParticleSystem != null)
                    sparksParticleSystem.transform.position = contact.point;

                break; //only the first contact to save performance
            }
        }
    }

    /// <summary>
    /// A hit with another car: the sparks play at the contact until the cars part.
    /// </summary>
    public void StartPlayParticles_car_health(Vector3 point, float momentum)
    {
        // A zero or negative momentum plays nothing.
        if (sparksParticleSystem == null || momentum <= 0f)
            return;
        sparksParticleSystem.transform.position = point;
        // Play is skipped while the sparks are already playing, so repeated calls during one
        // contact only move them.
        if (!sparksParticleSystem.isPlaying)
            sparksParticleSystem.Play();
    }

    public void StopPlayParticles_car_health()
    {
        if (sparksParticleSystem != null)
            sparksParticleSystem.Stop();
    }

    public void CollisionStay(Collision collision)
    {
        var collisionSpeedMS = GetSpeedMS(collision.relativeVelocity);

        // The stored speed is replaced unless it is more than 0.1 above the threshold or within
        // 0.1 below it; with a threshold of 5, the values 4.8 and 5.05 are replaced by the current
        // speed, while 4.95 and 6 are kept.
        if (impactVelocity <= thresholdParticlesCarVelocity)
        {
            if (impactVelocity + 0.1f <= thresholdParticlesCarVelocity)
            {
                impactVelocity = collisionSpeedMS;
                impactVelocityVector = collision.relativeVelocity;
            }
        }
        else
        {
            if (impactVelocity - 0.1f <= thresholdParticlesCarVelocity)
            {
                impactVelocity = collisionSpeedMS;
                impactVelocityVector = collision.relativeVelocity;
            }
        }


        if (collisionSpeedMS > thresholdParticlesCarVelocity)
        {
            //get the collisions points and create the particles
            foreach (ContactPoint contact in collision.contacts)
            {
                if (dustParticleSystem != null)
                    dustParticleSystem.transform.position = contact.point - (1.5f * contact.normal);

                if (sparksParticleSystem != null)
                    sparksParticleSystem.transform.position = contact.point;

                break; //only the first contact to save performance
            }
        }
        else
        {
            // Dust moves only when |x| exceeds 1.05, easing x toward 0 by the fraction
            // 2·deltaTime: x = 2 at deltaTime 0.02 becomes 1.92. Otherwise the method returns and
            // the sparks are left where they are too.
            if (Mathf.Abs(dustParticleSystem.transform.localPosition.x) - 1.0f > 0.05f)
                dustParticleSystem.transform.localPosition = new Vector3(
                    Mathf.Lerp(dustParticleSystem.transform.localPosition.x, 0, 2 * Time.deltaTime),
                             dustParticleSystem.transform.localPosition.y,
                            dustParticleSystem.transform.localPosition.z
                    );
            else
                return;
            // Sparks ease the same way, but only after dust has moved this frame.
            if (Mathf.Abs(sparksParticleSystem.transform.localPosition.x) - 1.0f > 0.05f)
                sparksParticleSystem.transform.localPosition = new Vector3(
                        Mathf.Lerp(sparksParticleSystem.transform.localPosition.x, 0, 2 * Time.deltaTime),
                                sparksParticleSystem.transform.localPosition.y,
                                sparksParticleSystem.transform.localPosition.z
                        );
            else
                return;
        }

    }

    public void CollisionExit(Collision collisionInfo)
    {
        float exitSpeed = GetSpeedMS(collisionInfo.relativeVelocity);
        // Same keep-or-replace rule as CollisionStay, applied to the speed at separation.
        if (impactVelocity > thresholdParticlesCarVelocity)
        {
            if (impactVelocity - 0.1f <= thresholdParticlesCarVelocity)
            {
                impactVelocity = exitSpeed;
                impactVelocityVector = collisionInfo.relativeVelocity;
            }
        }
        else
        {
            if (impactVelocity + 0.1f <= thresholdParticlesCarVelocity)
            {
                impactVelocity = exitSpeed;
                impactVelocityVector = collisionInfo.relativeVelocity;
            }
        }

        // The speed must be strictly below the threshold, so an exit exactly at it leaves both
        // systems in place.
        if (exitSpeed < thresholdParticlesCarVelocity)
        {
            if (Mathf.Abs(dustParticleSystem.transform.localPosition.x) - 1.0f > 0.05f)
                dustParticleSystem.transform.localPosition = new Vector3(
                        Mathf.Lerp(dustParticleSystem.transform.localPosition.x, 0, 2 * Time.deltaTime),
                                dustParticleSystem.transform.localPosition.y,
                                dustParticleSystem.transform.localPosition.z
                        );
            else
                return;
            if (Mathf.Abs(sparksParticleSystem.transform.localPosition.x) - 1.0f > 0.05f)
                sparksParticleSystem.transform.localPosition = new Vector3(
                        Mathf.Lerp(sparksParticleSystem.transform.localPosition.x, 0, 2 * Time.deltaTime),
                                sparksParticleSystem.transform.localPosition.y,
                                sparksParticleSystem.transform.localPosition.z
                        );
            else
                return;
        }
    }

    void ColorBodywork()
    {
        if (bodyworkParticles == null || carStatus == null)
            return;

        var speedMS = GetSpeedMS(carStatus.carRigidbody.velocity);

        // ColorBodywork_Alpha maps the speed to an alpha every frame; before Init finds a
        // CarStatus this method returns early.
        float alpha = bodyworkParticles.settingParticles_SO.ColorBodywork_Alpha.Evaluate(speedMS);
        bodyworkParticles.SetAlpha(alpha);
    }

    public float GetSpeedMS(Vector3 velocity)
    {
        // Speed is the vector's length: (3, 0, 4) gives 5.
        float speedMagnitude = velocity.magnitude;
        return speedMagnitude;
    }
}
