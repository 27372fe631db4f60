// Stand-in for the iTS traffic system: TSEventTrigger, the base of the road events that act on traffic
// cars. It registers the colliders of the traffic cars present one frame after it wakes or is initialized
// again; a subclass reacts to a registered car in GetTriggered.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TSEventTrigger : MonoBehaviour
{
    public HashSet<Collider> dicVehicles = new HashSet<Collider>();

    public virtual void Awake()
    {
        StartCoroutine(CheckForPointsCarReference());
    }

    public virtual void InitializeMe()
    {
        StartCoroutine(CheckForPointsCarReference());
    }

    public virtual void GetTriggered(TSTrafficAI car) { }

    public IEnumerator CheckForPointsCarReference()
    {
        yield return null;
        foreach (TSTrafficAI car in FindObjectsOfType<TSTrafficAI>())
            foreach (Collider collider in car.GetComponents<Collider>()) dicVehicles.Add(collider);
    }
}
