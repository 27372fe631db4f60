/*
 * Implements the PlayerPrefsController calls directly on Unity's PlayerPrefs and passes keys
 * through unchanged.
 */
using UnityEngine;

/// <summary>
/// Stores through PlayerPrefs, a bool as the int 1 or 0. Getters return the given default, or -1
/// or null when there is none.
/// </summary>
public class PlayerPrefsSimple : PlayerPrefsController
{
    public override void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }

    public override void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }

    public override void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }

    public override void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
    
    public override float GetFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public override int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    /// <summary>
    /// A stored -1 cannot be told apart from a missing key here; HasKey settles that.
    /// </summary>
    public override int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key, -1);
    }

    public override string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }
    
    public override string GetString(string key)
    {
        return PlayerPrefs.GetString(key, null);
    }
    
    /// <summary>
    /// Bools are kept as ints, so any stored value other than 1, such as 2, reads as false, and a
    /// missing key yields the given default.
    /// </summary>
    public override bool GetBool(string key, bool value)
    {
        return PlayerPrefs.GetInt(key, value ? 1 : 0) == 1;
    }

    public override bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// Returns null whatever the key, since this class stores keys in their given form.
    /// </summary>
    public override string EncryptedKey(string key)
    {
        return null;
    }
}
