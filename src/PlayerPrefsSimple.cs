using UnityEngine;

/// <summary>
/// Setters discard values. Getters return the given default, or -1 or null when there is none.
/// HasKey is always false.
/// </summary>
public class PlayerPrefsSimple : PlayerPrefsController
{
    public override void SetFloat(string key, float value) { }

    public override void SetInt(string key, int value) { }

    public override void SetString(string key, string value) { }

    public override void SetBool(string key, bool value) { }
    
    public override float GetFloat(string key, float defaultValue)
    {
        return defaultValue;
    }

    public override int GetInt(string key, int defaultValue)
    {
        return defaultValue;
    }

    public override int GetInt(string key)
    {
        return -1;
    }

    public override string GetString(string key, string defaultValue)
    {
        return defaultValue;
    }
    
    public override string GetString(string key)
    {
        return null;
    }
    
    public override bool GetBool(string key, bool value)
    {
        return value;
    }

    public override bool HasKey(string key)
    {
        return false;
    }

    public override string EncryptedKey(string key)
    {
        return null;
    }
}
