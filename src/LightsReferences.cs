using UnityEngine;

[System.Serializable]
public class LightsReferences
{
    public Light day;
    public Light afternoon;
    public Light night;
    public Light sunrise;

    // Null At first
    private Light[] lights;

    public bool AllLightsIsSetUp()
    {
        return false;
    }

    /// <summary>
    /// isSunrise defaults to false, so callers that leave it out get the non-sunrise lights.
    /// </summary>
    public Light[] GetLights(bool isSunrise = false)
    {
        return null;
    }

    public void ResetLights()
    {

    }
}
