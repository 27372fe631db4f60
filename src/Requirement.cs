using System;

/// <summary>
/// Base unlock requirement for a car; each subclass overrides the overload matching its value type.
/// </summary>
[Serializable]
public class Requirement
{
    public CarID carID;
    public RequirementType requirementType;
    public int valueToFinish;

    /// <summary>
    /// Base overloads return false, so an unoverridden type never finishes.
    /// </summary>
    public virtual bool CheckIfConditionIsFinished(int value) { return false; }

    public virtual bool CheckIfConditionIsFinished(float value) { return false; }
}
