/*
 * Turns a trigger volume into a light zone for the player's car: a Player-layer collider entering
 * or leaving changes that car's light counter and passes on whether the zone forces its light.
 */
using UnityEngine;

public class AIM_CarShadowLight : MonoBehaviour
{
    private int playerLayer;
    public bool forceLight;

    private void Start()
    {
        playerLayer = LayerMask.NameToLayer("Player");
    }

    private void OnTriggerEnter(Collider other)
    {
        AIM_CarShadow carShadow = PlayerCarShadow(other);
        if (carShadow != null)
            carShadow.LightTriggerEnter(true, forceLight);
    }

    private void OnTriggerExit(Collider other)
    {
        AIM_CarShadow carShadow = PlayerCarShadow(other);
        if (carShadow != null)
            carShadow.LightTriggerEnter(false, forceLight);
    }

    private AIM_CarShadow PlayerCarShadow(Collider other)
    {
        // Searching from the root lets any child collider of the car reach its shadow component.
        return other.gameObject.layer == playerLayer ? other.transform.root.GetComponentInChildren<AIM_CarShadow>() : null;
    }
}
