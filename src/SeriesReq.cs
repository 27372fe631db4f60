/*
 * Series requirement met once the stars passed in reach valueToFinish, the star count given with
 * the car's CarID name.
 */
using UnityEngine;

[System.Serializable]
public class SeriesReq : Requirement
{
    public SeriesReq() { requirementType = RequirementType.series; }

    public SeriesReq(int stars, string m_car_id)
    {
        requirementType = RequirementType.series;
        valueToFinish = stars;
        // An unknown name throws.
        carID = (CarID)System.Enum.Parse(typeof(CarID), m_car_id);
    }

    public override bool CheckIfConditionIsFinished(int value) { return value >= valueToFinish; }
}
