/*
 * Twenty-eight tiers, TIER_0 through TIER_27, backed by ints 0 to 27; Item serializes one per
 * item.
 */
using UnityEngine;

namespace Customization
{
    public enum Tier
    {
        /// <summary>
        /// Default value of Tier, so an unset Item.tier reads TIER_0.
        /// </summary>
        TIER_0,
        TIER_1,
        TIER_2,
        TIER_3,
        TIER_4,
        TIER_5,
        TIER_6,
        TIER_7,
        TIER_8,
        TIER_9,
        TIER_10,
        TIER_11,
        TIER_12,
        TIER_13,
        TIER_14,
        TIER_15,
        TIER_16,
        TIER_17,
        TIER_18,
        TIER_19,
        TIER_20,
        TIER_21,
        TIER_22,
        TIER_23,
        TIER_24,
        TIER_25,
        TIER_26,
        TIER_27
    }
}
