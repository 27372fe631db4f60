using UnityEngine;

/// <summary>
/// Series star requirement; valueToFinish is the star count.
/// </summary>
[System.Serializable]
public class SeriesReq : Requirement
{
    public SeriesReq() { }

    public SeriesReq(int stars, string m_car_id) { }

    public override bool CheckIfConditionIsFinished(int value) { return false; }
}
