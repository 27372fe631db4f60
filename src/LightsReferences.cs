using UnityEngine;

[System.Serializable]
public class LightsReferences
{
    public Light day;
    public Light afternoon;
    public Light night;
    public Light sunrise;
    /// <summary>
    /// Day and night values (index 0 and 1) that the environment switcher blends its lights between.
    /// </summary>
    public Color[] lighstColors;
    public float[] lighstIntensities;
    public float[] lightsBounceIntensities;
    public Transform rotationA;
    public Transform rotationB;

    // Null At first
    public Light[] lights;

    public bool AllLightsIsSetUp()
    {
        return day != null && afternoon != null && night != null && sunrise != null;
    }

    /// <summary>
    /// isSunrise defaults to false, so callers that leave it out get the non-sunrise lights.
    /// </summary>
    public Light[] GetLights(bool isSunrise = false)
    {
        lights = isSunrise ? new[] { day, afternoon, night, sunrise } : new[] { day, afternoon, night };
        return lights;
    }

    public void ResetLights()
    {
        lights = null;
    }
}
