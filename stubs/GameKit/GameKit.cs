// Stand-in for SA iOS GameKit (SA.iOS.GameKit), Game Center sign-in and saved games. There is no Game Center
// here: the local player is never authenticated, and every call answers failed (on a later frame).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.iOS.GameKit
{
    public class SA_Result
    {
        public bool IsSucceeded { get; internal set; }
    }

    public class ISN_GKSavedGameFetchResult : SA_Result
    {
        public List<ISN_GKSavedGame> SavedGames { get; } = new List<ISN_GKSavedGame>();
    }

    public class ISN_GKSavedGameLoadResult : SA_Result
    {
        public byte[] BytesArrayData { get; internal set; }
    }

    public class ISN_GKSavedGame
    {
        public string Name { get; internal set; }
        public void Load(Action<ISN_GKSavedGameLoadResult> callback) { ISN_GKLocalPlayer.Later(() => callback(new ISN_GKSavedGameLoadResult())); }
    }

    public class ISN_GKLocalPlayer
    {
        public static ISN_GKLocalPlayer LocalPlayer { get; } = new ISN_GKLocalPlayer();

        public bool Authenticated { get { return false; } }

        // No player is signed in, so there is no id.
        public string PlayerID { get { return ""; } }

        public static void Authenticate(Action<SA_Result> callback) { Later(() => callback(new SA_Result())); }

        public static void SavedGame(string name, byte[] data, Action<SA_Result> callback) { Later(() => callback(new SA_Result())); }

        public static void FetchSavedGames(Action<ISN_GKSavedGameFetchResult> callback) { Later(() => callback(new ISN_GKSavedGameFetchResult())); }

        public static void DeleteSavedGame(ISN_GKSavedGame game, Action<SA_Result> callback) { Later(() => callback(new SA_Result())); }

        internal static void Later(Action action) { Engine.Schedule(Time.time, action); }
    }
}
