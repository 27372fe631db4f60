// Stand-in for the Unity engine (UnityEngine): assertions and the playable director. Timelines do not run:
// the director holds its time and its graph's duration.
using System;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message, string userMessage) : base(userMessage == null ? message : userMessage + "\n" + message) { }
    }

    public static class Assert
    {
        // A destroyed UnityEngine.Object counts as null, as with Unity's == null.
        public static void IsNotNull<T>(T value) where T : class
        {
            if (value == null || (value is Object o && o == null))
                throw new AssertionException("Assertion failure. Value was Null\nExpected: Value was not Null", null);
        }
    }
}

namespace UnityEngine.Playables
{
    public sealed class PlayableDirector : Behaviour
    {
        internal double graphDuration;

        public double time { get; set; }
        public PlayableGraph playableGraph { get { return new PlayableGraph(this); } }

        public event Action<PlayableDirector> stopped;

        // A timeline without length is over as soon as it plays.
        public void Play() { if (graphDuration <= 0) Stop(); }
        // Stopping puts the director back at the start.
        public void Stop() { time = 0; stopped?.Invoke(this); }
    }

    public struct PlayableGraph
    {
        readonly PlayableDirector director;
        internal PlayableGraph(PlayableDirector director) { this.director = director; }
        public Playable GetRootPlayable(int index) { return new Playable(director); }
    }

    public struct Playable
    {
        readonly PlayableDirector director;
        internal Playable(PlayableDirector director) { this.director = director; }
        public void SetDuration(double value) { director.graphDuration = value; }
    }
}
