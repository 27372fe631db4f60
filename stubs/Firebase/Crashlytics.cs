// Stand-in for Firebase Crashlytics (Firebase.Crashlytics), crash reporting: it logs what it is given.
using System;
using UnityEngine;

namespace Firebase.Crashlytics
{
    public static class Crashlytics
    {
        public static void Log(string message) { Debug.Log("Crashlytics: " + message); }
        public static void LogException(Exception exception) { Debug.Log("Crashlytics non-fatal: " + exception); }
    }
}
