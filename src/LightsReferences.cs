using UnityEngine;

[System.Serializable]
public class LightsReferences
{
    public Light day;
    public Light afternoon;
    public Light night;
    public Light sunrise;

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
