/*
 * Adds a pause to the inherited countdown. While frozen, CheckTime skips the base check, and
 * unfreezing moves startTime forward by the time spent frozen.
 */
using UnityEngine;

public class AdCountdown : Countdown
{
    protected bool freezed = false;
    private float freezedTime = 0.0f;

    public override void CheckTime()
    {
        if (!freezed)
        {
            base.CheckTime();
        }
    }

    public void Freeze()
    {
        if (!freezed)
        {
            freezed = true;
            freezedTime = Time.realtimeSinceStartup;
        }
    }

    public void UnFreeze()
    {
        if (freezed)
        {
            freezed = false;

            // For example, started at 10, frozen at 15 and unfrozen at 20, startTime becomes 15,
            // so the 5 seconds already elapsed carry over.
            startTime = Time.realtimeSinceStartup - (freezedTime - startTime);
        }
    }

    public override void Restart()
    {
        base.Restart();
        freezed = false;
    }
}
