/*
 * Yields one frame at a time until the given seconds pass in unscaled time, so a timeScale of 0
 * does not stall the wait.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public static class CoroutineUtil
{
    public static IEnumerator WaitForUnscaledSeconds(float time)
    {
        if (time <= 0)
            yield break;

        for (float t = time; t > 0; t -= Time.unscaledDeltaTime)
        {
            yield return null;
        }
    }
}
