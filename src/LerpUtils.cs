/*
 * Stateless static helpers that take a blend factor t; the Light methods get their result light by
 * ref, so they may replace the caller's variable.
 */
using UnityEngine;

public static class LerpUtils
{
    // Direct light mathematics

    public static Color Lerp3Colors(Color a, Color b, Color c, float t)
    {
        return new Color();
    }

    public static void LerpDirLights(Light[] lights, float t, ref Light finalLight)
    {

    }

    public static void Lerp2DirLights(Light a, Light b, float t, ref Light finalLight)
    {
    }

    public static void CopyLights(Light a, ref Light finalLight)
    {

    }
}
