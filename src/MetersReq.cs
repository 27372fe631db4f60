/*
 * Distance requirement met once the meters passed in reach valueToFinish, set with the car's CarID
 * name.
 */
using UnityEngine;

[System.Serializable]
public class MetersReq : Requirement
{
    public MetersReq() { requirementType = RequirementType.distance; }

    public MetersReq(int meters, string m_car_id)
    {
        requirementType = RequirementType.distance;
        valueToFinish = meters;
        carID = (CarID)System.Enum.Parse(typeof(CarID), m_car_id);
    }

    /// <summary>
    /// For example, 99.5 meters against 100 is not yet finished.
    /// </summary>
    public override bool CheckIfConditionIsFinished(float value) { return value >= valueToFinish; }
}
