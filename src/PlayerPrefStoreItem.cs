/*
 * Serializable name and value pair. Equals compares both strings exactly, and ToString prints the
 * pair as JSON through JsonUtility.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerPrefStoreItem
{
    public string name;

    public string value;

    public bool Equals(PlayerPrefStoreItem obj)
    {
        if (this.name.Equals(obj.name) && this.value.Equals(obj.value))
            return true;
        else
            return false;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        return JsonUtility.ToJson(this);
    }
}
