using UnityEngine;

public class AIM_CarShadow : MonoBehaviour
{
    private LightMapGlobalSwitcher lightMapGlobalSwitcher;
    private AIM_CarInput carInput;
    private Renderer[] otherRenderers;
    private float shadowIntensity;
    private float currentSpeed;
    private bool forceNight;
    private bool dayOrNight;
    private int layers_a;
    private int layers_b;
    private int layers_c;
    private float last_shadowIntensity;
    /// <summary>
    /// Public so it shows in the inspector and other scripts can read it.
    /// </summary>
    public AIM_CarShadow.CarLightState carLightState;
    /// <summary>
    /// Counts overlapping light zones, so leaving one zone need not reset while another still holds
    /// the car.
    /// </summary>
    private int numInsideLight;

    private void Start() {}

    private void Update() {}

    private void CheckDayOrNight() {}

    private void SetLightParameters() {}

    private void SearchForShadow() {}

    private void SearchForLight() {}

    /// <summary>
    /// Public entry point for trigger zones reporting enter or exit.
    /// </summary>
    public void LightTriggerEnter(bool inside, bool forceLight) {}

    private void ResetLight() {}
    
    /// <summary>
    /// Light, Neutral and Shadow are three distinct states a car can be in.
    /// </summary>
    public enum CarLightState { Light, Neutral, Shadow };
}
