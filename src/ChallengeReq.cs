using System;
using UnityEngine;

/// <summary>
/// Requirement met by finishing the challenge given by id.
/// </summary>
[Serializable]
public class ChallengeReq : Requirement
{
    public ChallengeType type;
    public ChallengeID id;

    public ChallengeReq() { requirementType = RequirementType.challenge; }

    /// <summary>
    /// Takes only the challenge and car, so valueToFinish is not passed in: one challenge completed.
    /// </summary>
    public ChallengeReq(ChallengeID challengeID, CarID m_car_id)
    {
        requirementType = RequirementType.challenge;
        valueToFinish = 1;
        id = challengeID;
        carID = m_car_id;
    }

    public override bool CheckIfConditionIsFinished(int value) { return value >= valueToFinish; }
}
