using UnityEngine;

/// <summary>
/// Distance requirement; only the float overload is overridden.
/// </summary>
[System.Serializable]
public class MetersReq : Requirement
{
    public MetersReq() { }

    public MetersReq(int meters, string m_car_id) { }

    public override bool CheckIfConditionIsFinished(float value) { return false; }
}
