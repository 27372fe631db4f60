/*
 * Syncs game progress with Google Play Games saved games, gated by a remote-config switch and
 * sign-in. A read opens the saved file and keeps its metadata. It then reads the bytes, parses
 * them into a model, compares that with the local state and may pass it to UpdateGameData. A save
 * reuses the kept metadata: it reopens the file, then commits the bytes with the stored play time.
 * Inherited isReadData and isSaveData flags fall to false while requests run and are set true on
 * skips, failures and finished writes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using MelraVia;
using MelraVia.Cloud;
using SA.iOS.GameKit;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class GPCloudController : AbstractCloudController
{
	ISavedGameMetadata savedGameMetadata;
	byte[] dataToSave;
	TimeSpan playedTime;
	Action gameReadedCallback;

	public override void ReadData ()
	{
		// Otherwise the read is marked finished immediately.
		if (ManagerResourcesRemoteConfig.Instance.remoteData.remoteParams.cloud_enabled && PlayGamesPlatform.Instance.IsAuthenticated ()) {
			isReadData = false;
			OpenSavedGame ();
		} else {
			isReadData = true;
		}
	}

	public override void SaveGame (byte[] strCloudData, TimeSpan playedTime)
	{
		dataToSave = strCloudData;
		this.playedTime = playedTime;
		if (ManagerResourcesRemoteConfig.Instance.remoteData.remoteParams.cloud_enabled && PlayGamesPlatform.Instance.IsAuthenticated ()) {
			_SaveGame ();
		} else {
			// As with reading, a skipped save counts as done at once.
			isSaveData = true;
		}
	}

	public override string GetUserID ()
	{
		return GooglePlayGames.PlayGamesPlatform.Instance.GetUserId();
	}
		
	#region Save/Load Routines
	void OpenSavedGame ()
	{
		// Conflicting versions resolve to the one with the longest recorded play time; the cached
		// copy is read if present, else the network.
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution (savedFileName, DataSource.ReadCacheOrNetwork,
			ConflictResolutionStrategy.UseLongestPlaytime,
			OnSavedGameOpened);
	}

	public void OnSavedGameOpened (SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success) {
			// This metadata is what later saves and deletes reuse.
			savedGameMetadata = game;
			LoadGameData ();
		} else {
			isReadData = true;
		}
	}

	void _SaveGame ()
	{
		isSaveData = false;
		// Saving before a read has opened the file writes nothing and only marks the save
		// finished.
		if (savedGameMetadata != null) {
			SaveGameAfterOpen ();
		} else {
			isSaveData = true;
		}
	}

	void SaveGameAfterOpen ()
	{
		// The commit uses the metadata returned by this new open, not the one kept from the read.
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution (savedGameMetadata.Filename, DataSource.ReadCacheOrNetwork,
			ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpenedForSave);
	}

	void OnSavedGameOpenedForSave (SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success) {
			savedGameMetadata = game;
			SaveGame (game, dataToSave, playedTime);
		} else {
			isSaveData = true;
		}
	}

	void SaveGame (ISavedGameMetadata game, byte[] savedData, TimeSpan totalPlaytime)
	{
		// Only the play time changes in the metadata; the bytes go straight to the commit.
		SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder ().WithUpdatedPlayedTime (totalPlaytime);

		SavedGameMetadataUpdate updatedMetadata = builder.Build ();

		PlayGamesPlatform.Instance.SavedGame.CommitUpdate (game, updatedMetadata, savedData, OnSavedGameWritten);
	}

	public void OnSavedGameWritten (SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		// Marked done whatever the status, so a failed commit also counts as finished.
		isSaveData = true;

		if (gameReadedCallback != null) {
			if (resolveConflictCallbackCalled) {
				LoadGameData ();
			} else {
				gameReadedCallback ();
			}
		}
	}

	void LoadGameData ()
	{
		isReadData = false;
		PlayGamesPlatform.Instance.SavedGame.ReadBinaryData (savedGameMetadata, OnSavedGameDataRead);
	}

	public void OnSavedGameDataRead (SavedGameRequestStatus status, byte[] data)
	{
		if (status == SavedGameRequestStatus.Success) {
			CloudGameModel model = ParseAsModel (data);

			if (model == null) {
				isReadData = true;
				return;
			}

			// The local state, in the same form as the model, for comparison.
			CloudDataSection cloudSection = ConvertToCloudSection ();

			// If either save time is empty, the cloud model wins whenever the times differ; a
			// cloud time with an empty local time replaces local data. If both are empty, nothing
			// changes. With both times set, the cloud wins only on larger totalSpend, e.g. 120
			// over 80.
			if (savedGameMetadata != null && (string.IsNullOrEmpty (model.SaveTime) || string.IsNullOrEmpty (cloudSection.SaveTime))) {
				if (model.SaveTime != cloudSection.SaveTime) {
					UpdateGameData (model);
					return;
				}
			}
			else if (model.totalSpend > cloudSection.totalSpend) {
				UpdateGameData (model);
				return;
			}
		}
		// Reached on failure, unparsable data, or when the local data is kept.
		isReadData = true;
	}

	public void DeleteGameData ()
	{
		// Without kept metadata or sign-in, nothing is deleted.
		if (savedGameMetadata != null && PlayGamesPlatform.Instance.IsAuthenticated ()) {
			PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution (savedGameMetadata.Filename, DataSource.ReadCacheOrNetwork,
				ConflictResolutionStrategy.UseLongestPlaytime, DeleteSavedGame);
		}
	}

	void DeleteSavedGame (SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success) {
			// Deletes only after a successful open.
			PlayGamesPlatform.Instance.SavedGame.Delete (game);
		}
	}
	#endregion
}
