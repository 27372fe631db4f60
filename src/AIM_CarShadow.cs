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

    private void Start()
    {
        lightMapGlobalSwitcher = LightMapGlobalSwitcher.instance;
        carInput = GetComponentInParent<AIM_CarInput>();
        otherRenderers = GetComponentsInChildren<Renderer>();
        ResetLight();
    }

    private void Update()
    {
        CheckDayOrNight();
        SetLightParameters();
    }

    /// <summary>
    /// Night as the car's lights take it: from dusk until dawn.
    /// </summary>
    private void CheckDayOrNight()
    {
        dayOrNight = DayNightManager.IsDark(DayNightManager.GetState());
    }

    /// <summary>
    /// A light zone lights the car by night (or always, when it forces its light); elsewhere the
    /// car is in shadow by night and neutral by day. The car's renderers get the shadow intensity.
    /// </summary>
    private void SetLightParameters()
    {
        if (numInsideLight > 0 && (dayOrNight || forceNight))
            SearchForLight();
        else
            SearchForShadow();
        shadowIntensity = carLightState == CarLightState.Light ? 0f : (carLightState == CarLightState.Neutral ? 0.5f : 1f);
        if (shadowIntensity == last_shadowIntensity)
            return;
        last_shadowIntensity = shadowIntensity;
        foreach (Renderer render in otherRenderers)
            render.material.SetFloat("_ShadowIntensity", shadowIntensity);
    }

    private void SearchForShadow()
    {
        carLightState = dayOrNight ? CarLightState.Shadow : CarLightState.Neutral;
    }

    private void SearchForLight()
    {
        carLightState = CarLightState.Light;
    }

    /// <summary>
    /// Public entry point for trigger zones reporting enter or exit.
    /// </summary>
    public void LightTriggerEnter(bool inside, bool forceLight)
    {
        numInsideLight = Mathf.Max(0, numInsideLight + (inside ? 1 : -1));
        if (inside)
            forceNight |= forceLight;
        else if (numInsideLight == 0)
            forceNight = false;
    }

    private void ResetLight()
    {
        numInsideLight = 0;
        forceNight = false;
        carLightState = CarLightState.Neutral;
        last_shadowIntensity = -1f;
    }
    
    /// <summary>
    /// Light, Neutral and Shadow are three distinct states a car can be in.
    /// </summary>
    public enum CarLightState { Light, Neutral, Shadow };
}
