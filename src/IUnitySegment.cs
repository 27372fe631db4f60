/*
 * Exposes one event that passes a segment, as a string, to its subscribers.
 */
using System;

public interface IUnitySegment
{
    event Action<string> OnSegmentRecieved;
}
