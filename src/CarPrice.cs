/*
 * Holds one car's unlock terms (challenge list, bundle, distance milestones) and derives the
 * distance, blueprint and currency costs from the milestones; with n milestones the currency is n
 * and the blueprints are n + (n-1) + … + 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class CarPrice
{
    public CarID car_id;
    public ChallengeID[] challenge_list;
    public bool insideBundle;
    public BundleID bundleID;
    public bool isActive;
    public bool setToOwned;

    public float[] milestone_meters;

    /// <summary> KM to km </summary>
    public int GetCurrencyToUnlock()
    {
        return milestone_meters.Length;
    }

    /// <summary> KM to m </summary>
    public int GetMetersToUnlock()
    {
        return GetDistanceToUnlock() * Constants.KM_CONVERSION;
    }

    /// <summary> KM to m </summary>
    public int GetDistanceToUnlock()
    {
        // Each milestone is truncated before summing, so {2.7, 3.5} gives 2 + 3 = 5.
        int metersTotal = 0;
        foreach (float f in milestone_meters)
            metersTotal += (int)f;

        return metersTotal;
    }

    /// <summary> KM to BLUE PRINTS </summary>
    public int GetBluePrintsToUnlock()
    {
        int bps = 0;
        int milestones = milestone_meters.Length;
        // Three milestones cost 3 + 2 + 1 = 6 blueprints; none cost 0.
        while(milestones != 0)
        {
            bps += milestones;
            milestones -= 1;
        }

        return bps;
    }

    public int garageOrder;

    public List<Requirement[]> requirements;

    public Requirement GetChallengeReq(ChallengeType challengeType)
    {
        // Takes the first challenge state of the given type in the challenge data's order.
        return ManagerChallenges.Instance.GetChallengeData().challengeStates.
                Where(challengeState => challengeState.challengeType == challengeType).
                    FirstOrDefault().requirement;
    }
}
