/*
 * A profile module holding a single flag, with no Apply of its own.
 */
using UnityEngine;

public class AimSequencerModule : ProfileModule
{
    public bool sequencesEnabled;
}
