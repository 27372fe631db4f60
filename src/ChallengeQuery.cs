/*
 * Holds serialized challenge entries, finds one by its ID and lists every ID cast to int.
 */
using System;

[Serializable]
public class ChallengeQuery
{
    public ChallengeInfo[] challenges;

    public ChallengeInfo GetChallenge(ChallengeID _challengeID) { return Array.Find(challenges, x => x.ID == _challengeID); }

    public int[] GetIDs_Int() { return Array.ConvertAll(challenges, x => (int)x.ID); }
}
