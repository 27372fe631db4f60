/*
 * Requirement met once the currency value passed in reaches valueToFinish, the amount given with
 * the car's CarID name.
 */
using UnityEngine;
using System;

[Serializable]
public class CurrencyReq : Requirement
{
    public CurrencyReq() { requirementType = RequirementType.currency; }

    public CurrencyReq(int currency, string m_car_id)
    {
        requirementType = RequirementType.currency;
        valueToFinish = currency;
        // An unknown car name throws.
        carID = (CarID)Enum.Parse(typeof(CarID), m_car_id);
    }

    public override bool CheckIfConditionIsFinished(int value) { return value >= valueToFinish; }
}
