// Stand-in for Google Play Games (GooglePlayGames), sign-in, saved games and leaderboards. There is no Play Games
// service here: the player is never signed in, and every call answers with its failure status (on a later frame,
// as the service does). DataSource and the plugin's other enums are the game's own copies (src/GooglePlayGames).
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public ISavedGameClient SavedGame { get; } = new SavedGameClient();

        public void Authenticate(Action<bool> callback) { Later(() => callback?.Invoke(false)); }

        public bool IsAuthenticated() { return false; }

        // No player is signed in, so there is no id.
        public string GetUserId() { return ""; }

        public void ReportScore(long score, string leaderboardId, Action<bool> callback) { Later(() => callback?.Invoke(false)); }

        // Shows nothing without a signed-in player.
        public void ShowLeaderboardUI(string leaderboardId) { }

        internal static void Later(Action action) { Engine.Schedule(Time.time, action); }

        sealed class SavedGameClient : ISavedGameClient
        {
            public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                Later(() => callback(SavedGameRequestStatus.AuthenticationError, null));
            }

            public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
            {
                Later(() => callback(SavedGameRequestStatus.AuthenticationError, metadata));
            }

            public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
            {
                Later(() => completedCallback(SavedGameRequestStatus.AuthenticationError, null));
            }

            public void Delete(ISavedGameMetadata metadata) { }
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus { Success, AuthenticationError }

    public enum ConflictResolutionStrategy { UseLongestPlaytime }

    public interface ISavedGameMetadata { string Filename { get; } }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
        void Delete(ISavedGameMetadata metadata);
    }

    public struct SavedGameMetadataUpdate
    {
        public TimeSpan? UpdatedPlayedTime { get; private set; }

        public struct Builder
        {
            TimeSpan? playedTime;
            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime) { playedTime = newPlayedTime; return this; }
            public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate { UpdatedPlayedTime = playedTime }; }
        }
    }
}
