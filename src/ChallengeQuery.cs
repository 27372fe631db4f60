using System;

/// <summary>
/// Serializable so the challenges array is saved by Unity with the settings.
/// </summary>
[Serializable]
public class ChallengeQuery
{
    public Challenge[] challenges;

    public Challenge GetChallenge(ChallengeID _challengeID) { return null; }

    public int[] GetIDs_Int() { return null; }
}
