/*
 * Requirement met once a blueprint count reaches valueToFinish; the constructor sets that count,
 * the blueprint id and the car.
 */
using UnityEngine;

[System.Serializable]
public class BlueprintReq : Requirement
{
    public string blueprint_id;

    public BlueprintReq() { requirementType = RequirementType.blueprints; }

    public BlueprintReq(int num_bluePrints, string m_blueprint_id, string m_car_id)
    {
        requirementType = RequirementType.blueprints;
        valueToFinish = num_bluePrints;
        blueprint_id = m_blueprint_id;
        // Parses the car by its CarID name; an unknown name throws.
        carID = (CarID)System.Enum.Parse(typeof(CarID), m_car_id);
    }

    public override bool CheckIfConditionIsFinished(int value) { return value >= valueToFinish; }
}
