/*
 * Enumerates particle effect kinds for crashable objects, numbered from 0 in declaration order.
 */
using UnityEngine;

public enum CrashableParticleVfxType
{
    /// <summary>
    /// Because it is first, none is what any unset field of this type holds.
    /// </summary>
    none,
    Tree_leaves_city_01,
    Tree_leaves_city_burst_01,
    Tree_leaves_Pine_02,
    Tree_leaves_Pine_burst_02,
    Tree_leaves_Poplar_03,
    Tree_leaves_Poplar_burst_03,
    Tree_leaves_Cedar_04,
    Tree_leaves_Cedar_burst_04,
    Tree_leaves_Oak_05,
    Tree_leaves_Oak_burst_05,
    Bush_fern_01,
    Bush_pink_flowers_01,
    Bush_white_flowers_01,
    Bush_green_leaves_01,
    Bush_DryBranches_01,
}
