/*
 * Names the four customization modules: body, wheel color, wheels and skin.
 */
using UnityEngine;

namespace Customization
{
    public enum Module
    {
        BodyModule,
        WheelColorModule,
        WheelModule,
        SkinModule
    }
}
