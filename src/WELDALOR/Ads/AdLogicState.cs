/*
 * Five ad logic states; Inactive, the first, is the default value.
 */
using UnityEngine;

namespace WELDALOR.Ads
{
    public enum AdLogicState
    {
        Inactive,
        Loading,
        Showing,
        Paused,
        Ready,
    }
}
