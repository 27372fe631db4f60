using UnityEngine;

public class AIM_CarShadowLight : MonoBehaviour
{
    private int playerLayer;
    /// <summary>
    /// Passed on to the car through LightTriggerEnter.
    /// </summary>
    public bool forceLight;

    private void Start() {}

    private void OnTriggerEnter(Collider other) {}

    private void OnTriggerExit(Collider other) {}
}
