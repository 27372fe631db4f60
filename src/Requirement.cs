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

    /// <summary>
    /// Done once the challenge that holds this requirement is completed.
    /// </summary>
    public bool IsCompleted()
    {
        return ManagerChallenges.Instance.GetChallengeData().challengeStates.Exists(x => x.requirement == this && x.state == ManagerChallengeData.ChallengeState.COMPLETED);
    }

    /// <summary>
    /// The name of the car this requirement unlocks (its prefab's short name).
    /// </summary>
    public string GetCarName()
    {
        return ManagerCarInfo.Instance.GetCarInfoByCarID(carID)?.directionalIdentifier.prefabShortName;
    }

    /// <summary>
    /// A challenge is completed or not, so its progress is all or nothing.
    /// </summary>
    public float GetProgressPercent() { return IsCompleted() ? 1f : 0f; }
}
