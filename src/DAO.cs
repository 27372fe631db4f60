using System;

/// <summary>
/// Base of the saved records (*_DAO). A Data_Persistent subclass writes its record to a file and
/// reads it back.
/// </summary>
[Serializable]
public class DAO
{
}
