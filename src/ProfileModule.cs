using System;
using UnityEngine;

/// <summary>
/// Stores a Type as its full name so Unity can serialize it.
/// </summary>
[Serializable]
public class SerializableType : ISerializationCallbackReceiver
{
    public Type type;

    [UnityEngine.SerializeField]
    private string typeFullName;

    // Grab properties before we hand control back to Unity
    public void OnBeforeSerialize()
    {
        if (type == null) return;
        typeFullName = type.FullName;
    }

    // Load properties in after we gain control back from Unity
    public void OnAfterDeserialize()
    {
        if (!string.IsNullOrEmpty(typeFullName))
        {
            // Without an assembly-qualified name, lookup finds only types in the calling assembly
            // or mscorlib. Otherwise type stays null.
            type = Type.GetType(typeFullName);
        }
    }

    /// <summary>
    /// Equality depends only on the wrapped type.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is SerializableType && ((SerializableType)obj).type == type;
    }

    public override int GetHashCode()
    {
        return type == null ? 0 : type.GetHashCode();
    }
}

/// <summary>
/// Base for profile modules. The default Apply does nothing.
/// </summary>
public class ProfileModule : ScriptableObject
{
    public virtual void Apply()
    {
    }
}
